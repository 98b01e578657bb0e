/*
 * Drives two fill bars that follow a character's UI anchor and fill over 1.5 seconds before
 * running a caller's action. ProgressActive picks the bar by index. The _active flag lets only one
 * fill run at a time. The completion callback empties that bar and clears the flag.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;

public class ProgressGuest : MonoBehaviour
{
    [SerializeField] private Image _prjgressField;
    [SerializeField] private Image _prjgressFieldCloth;
    public static ProgressGuest Instance;

    [HideInInspector] public PointRoom activePointRoom;
    private Tweener _tweener;
    private ControllerPerson _controllerPerson;

    [SerializeField] private bool _active;
    private void Awake()
    {
        Instance = this;
        // A zero-length tween so _tweener already exists when Reset calls Kill before any real
        // fill has started.
        _tweener = _prjgressField.DOFillAmount(0, 0);

    }
    private void Update()
    {
        if (_controllerPerson != null)
        {
            _prjgressField.transform.position = _controllerPerson.UI.position;
            _prjgressFieldCloth.transform.position = _controllerPerson.UI.position;
        }

    }

    /// <summary>
    /// indexProgressBar 0 fills the main bar and 1 fills the cloth bar. A call made while a fill is
    /// still running is ignored.
    /// </summary>
    public void ProgressActive(UnityAction action,int indexProgressBar)
    {
        if (!_active)
        {
            _active = true;
            Reset();
            // Runs the caller's action first, then empties the bar that was filled and clears
            // _active so the next call can start a new fill.
            TweenCallback onComplete = () =>
            {
                if (action != null)
                {
                    action();
                }
                if (indexProgressBar == 0)
                {
                    _prjgressField.fillAmount = 0;
                }
                if (indexProgressBar == 1)
                {
                    _prjgressFieldCloth.fillAmount = 0;
                }
                _active = false;
            };
            if (indexProgressBar == 0)
            {
                _tweener = _prjgressField.DOFillAmount(1f, 1.5f).OnComplete(onComplete);
                _prjgressField.gameObject.SetActive(true);
            }
            if (indexProgressBar == 1)
            {
                _tweener = _prjgressFieldCloth.DOFillAmount(1f, 1.5f).OnComplete(onComplete);
                _prjgressFieldCloth.gameObject.SetActive(true);
            }

        }
    }
    public void Reset()
    {
        _tweener.Kill();
        _prjgressField.fillAmount = 0;
    }
}
