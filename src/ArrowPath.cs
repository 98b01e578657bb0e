/*
 * Guides the player along a chain of waypoint transforms, drawn as a pulsing line. Awake publishes
 * the shared Instance, Start takes the first target and sets the agent's task flag, and LateUpdate
 * fades the material. Next moves indexCurrent on by one and retargets, first turning on the
 * invite-guest trigger when one is set.
 */
using _Core.Scripts;
using UnityEngine;
using UnityEngine.Events;

public class ArrowPath : MonoBehaviour
{
  public static ArrowPath Instance;
  [SerializeField] private Transform player;
  [SerializeField] private Vector3 target;
  public bool active;
  [HideInInspector] public UnityEvent OnNext;
  [SerializeField] private Transform[] targets;
  public int indexCurrent;
  public float speed;
  [SerializeField] private GameObject triggierInviteGuest;
  public float offset;
  private Renderer rend;
  private LineRenderer _lineRenderer;
  private void Awake()
  {
    Instance = this;
    _lineRenderer = GetComponent<LineRenderer>();
  }

  private void Start()
  {
    OnNext.AddListener(() => active = false);
    rend = GetComponent<Renderer>();
    offset = 0.9f;
    target = targets[indexCurrent].position;
    // Level is read with a default of 0, so a fresh save and every fifth level (5, 10...) clear
    // isTaskAgent; other levels set it.
    if(PlayerPrefs.GetInt("Level") % 5 == 0)
      StickmanAgent.Instance.isTaskAgent = false;
    else
      StickmanAgent.Instance.isTaskAgent = true;
  }

  private void LateUpdate()
  {
    // Alpha falls by speed per second from 0.9 and wraps to 1 once below 0.6, which gives a
    // repeating pulse.
    rend.material.SetColor("_Color", new Color(1, 1, 1, offset));                
    offset -= speed * Time.deltaTime;
    if (offset < 0.6f)
    {
      offset = 1f;
    }
  }

  public void SetActiveLinerederer(bool state)
  {
    _lineRenderer.enabled = state;
  }
  public void Next(int nextIndex)
  {
    if (triggierInviteGuest != null)
    {
      NoFocusAdRevard.instance.ChangeGo();
      if (triggierInviteGuest.GetComponent<InviteGuestTime>() != null)
      {
        triggierInviteGuest.GetComponent<InviteGuestTime>().enabled = true;
        ToolManager.Instance.ActiveAnim(triggierInviteGuest.GetComponent<InviteGuestTime>().assitentObj.transform);
        triggierInviteGuest.GetComponent<InviteGuestTime>().assitentObj.SetActive(true);
      }
    }

    // OnNext's listener clears active, so it must fire before ChangeTarget sets active back to
    // true.
    OnNext.Invoke();
    ChangeTarget(targets[++indexCurrent].position);
  }

  private void ChangeTarget(Vector3 tg)
  {
    target = tg;
    active = true;
  }
}
