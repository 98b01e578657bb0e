using Core.Scripts.Models.ModelEntities;
using UnityEngine;

public class TriggerBuyGolfField : MonoBehaviour
{
    [SerializeField] private GameObject _target;
    
    private void Start()
    {
    }

    /// <summary>
    /// A golf model matching the target's id only shows the target; without one, the player
    /// entering hides this trigger and activates the field once.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        foreach (var golfModel in GolfFieldSystem.Instance._golfModels)
        {
            if (golfModel.Id == _target.GetComponent<IF_ModelEntity>().ModelId)
            {
                _target.SetActive(true);
                return;
            }
        }

        if (other.gameObject.GetComponent<PlayerMainController>())
        {
            gameObject.SetActive(false);
            _target.SetActive(true);
            _target.GetComponent<GolfFunction>().Activate();
                
        }
    }

    private void OnTriggerExit(Collider other)
    {
    }
}
