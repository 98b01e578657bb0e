/*
 * Switches the player between gameplay states through trigger contacts. In Farm mode, entering a
 * PlayerZoneStich zone sets PlaceHay, sets the TakeIdle animator flag and makes the zone's point
 * the active room. While the player stays, golf sticks move from the inventory into the zone until
 * it reaches the queue limit. Entering the money zone for the current executor sets UpWorkerCell.
 * Leaving either zone clears the active room and sets a state.
 */
using System.Linq;
using _Core.Scripts.ScriptObject;
using UnityEngine;

public class StateGamePlay : MonoBehaviour
{
    [SerializeField] private GameManager _gameManager;
    [SerializeField] ValueQueueBeforePlace _valueQueueBeforePlace;
    [SerializeField] Animator _animator;
    [SerializeField] PointInventory pointInventory;
    private void Start()
    {
     
       
    }

    private void OnTriggerStay(Collider other)
    {
        if (_gameManager.TypeGameplay == GameManager.GameplayEnum.Farm)
        {
            if (other.gameObject.tag == "PlayerZoneStich")
            {
                var hay = other.GetComponent<MlemHayZone>();
                var count = hay.countHay;
                // The zone's limit comes from the queue value for defaultFarm. A stick moves only
                // while the zone holds fewer, the inventory is not empty and the active room has a
                // _valuePlace.
                var value = _valueQueueBeforePlace.TryFindValueCell(_valueQueueBeforePlace.defaultFarm);
                if (count < value && pointInventory._inventoryGolfStick.Count > 0 && GameManager.Instance.playerController.activePointRoom._valuePlace != default)
                {

                    // Each stay call moves one stick. It is hidden and removed from the inventory,
                    // the zone's count rises by one, stickNumber rises by 2 and the room's value
                    // by 1. For example, count 3 and limit 5 move two sticks.
                    var cut = pointInventory._inventoryGolfStick.First();

                    cut.gameObject.SetActive(false);
                    pointInventory._inventoryGolfStick.Remove(cut);
                    hay.countHay++;
                    GameManager.Instance.stickNumber += 2;
                    GameManager.Instance.playerController.activePointRoom._valuePlace.Value += 1;
                    GameManager.Instance.scoreSystem.EarnToFarmUI(cut);
                }
            }
        }
    }
    private void OnTriggerEnter(Collider other)
    {

        if (_gameManager.TypeGameplay == GameManager.GameplayEnum.Farm)
        {
            if (other.gameObject.tag == "PlayerZoneStich")
            {
                GameManager.Instance.stateGamePlay = GameManager.GameplayState.PlaceHay;
                _animator.SetBool("TakeIdle",true);
                GameManager.Instance.playerController.activePointRoom = other.GetComponent<MlemHayZone>()._pointRef; ;
            }
        }
        // The money tag is the base tag plus executorIndex, so only the zone for the current
        // executor matches.
        if (other.gameObject.tag == _gameManager.PlayerMoneySpawnTag + GameManager.Instance.platformStorage.executorIndex)
        {
                GameManager.Instance.playerController.activePointRoom =
                    other.GetComponent<OnlyMoney>().point.GetComponent<PointRoom>(); ;
                GameManager.Instance.stateGamePlay = GameManager.GameplayState.UpWorkerCell;
        }

    }
 
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "PlayerZoneStich")
        {
            _animator.SetBool("TakeIdle",false);
            GameManager.Instance.playerController.activePointRoom = null;
            GameManager.Instance.stateGamePlay = GameManager.GameplayState.TakeHay;
            // Leaving the stick zone also kills the progress tween and empties the main bar.
            ProgressGuest.Instance.Reset();
        }
        if (other.gameObject.tag == _gameManager.PlayerMoneySpawnTag + GameManager.Instance.platformStorage.executorIndex)
        {
            GameManager.Instance.playerController.activePointRoom = null;
            GameManager.Instance.stateGamePlay = GameManager.GameplayState.GameReady;
        }
    }
}
