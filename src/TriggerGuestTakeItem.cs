/*
 * Sends any guest that walks into this trigger back to the shared default position, clearing its
 * item and shelf and releasing any cashier it was assigned to. Awake publishes the scene's default
 * transform into the static Guest.pos, so it must run before any guest is sent there.
 */
using UnityEngine;

public class TriggerGuestTakeItem : MonoBehaviour
{
    [SerializeField] private Transform _defaultPos;

    private void Awake()
    {
        // The scene's default place, shared by every guest through Guest.pos.
        Guest.pos = _defaultPos;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.GetComponent<Guest>())
        {
            var guest = other.gameObject.GetComponent<Guest>();
            // Guests in these three states first get their fourth child as a destination. The
            // state, destination, speed and acceleration set after the cashier block replace these
            // values in the same call.
            if (guest._guestState == GuestState.holdingItem || guest._guestState == GuestState.governessTakingItemFromShelf || guest._guestState == GuestState.governessComingTakeItemFromGuest)
            {
                guest._currentItem = null;
                guest._animator.SetBool(AnimatorVariables.pickUp, false);
                guest._navMeshAgent.SetDestination(guest.transform.GetChild(3).transform.position);
                guest._guestState = GuestState.governessGoingToPos;
                guest._navMeshAgent.speed = 2;
                guest._navMeshAgent.acceleration = 10;
            }
            else
            {
                guest._currentItem = null;
                guest._animator.SetBool(AnimatorVariables.pickUp, false);
            }
            
            if (guest._currentSystemCashier)
            {
                // The count check only guards Remove; removing a guest that is not in the list
                // leaves the list unchanged.
                if (guest._currentSystemCashier.listGuests.Count > 0)
                {
                    guest._currentSystemCashier.listGuests.Remove(guest);
                }
                guest._navMeshAgent.enabled = true;
                guest._currentSystemCashier._cashierSystemState = CashierSystemState.idle;
                SettingsRepeatVisit.Instance.chooseSystemCashier = null;
                guest._currentSystemCashier = null;
            }

            guest._guestState = GuestState.goToDefaultPos;
            guest._currentSystemShelf = null;
            guest._navMeshAgent.enabled = true;
            guest._navMeshAgent.SetDestination(Guest.pos.transform.position);
            guest._navMeshAgent.speed = 2;
            guest._navMeshAgent.acceleration = 10;
        }
    }
}
