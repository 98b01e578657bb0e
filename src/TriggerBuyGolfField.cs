using Core.Scripts.Models.ModelEntities;
using UnityEngine;

public class TriggerBuyGolfField : MonoBehaviour
{
    [SerializeField] private GameObject _target;
    
    private void Start()
    {
    }

    /// <summary>
    /// Runs once per golf model: a model matching the target's id only shows the target; any other
    /// model hides this trigger and activates the field when the player enters.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        foreach (var golfModel in GolfFieldSystem.Instance._golfModels)
        {
            if (golfModel.Id == _target.GetComponent<IF_ModelEntity>().ModelId)
            {
                _target.SetActive(true);
                continue;
            }

            if (other.gameObject.GetComponent<PlayerMainController>())
            {
                gameObject.SetActive(false);
                _target.SetActive(true);
                _target.GetComponent<GolfFunction>().Activate();
                
            }
            
        }
    }

    private void OnTriggerExit(Collider other)
    {
    }
}
