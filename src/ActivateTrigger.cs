/*
 * Shows a card while the player's Guest is inside this trigger and hides it when they leave. At
 * Start it hides the card on a still-locked non-tutorial spot, or on a tutorial spot once the
 * saved Tutor value reaches Zone, and marks an unlocked spot's ItemSave busy.
 */
using UnityEngine;

public class ActivateTrigger : MonoBehaviour
{
	private void Start()
	{
		LockedPosition lockedPosition = base.GetComponent<LockedPosition>();
		ItemSave itemSave = base.GetComponent<ItemSave>();
		if (!this.IsTutor && this.Card != null && !lockedPosition.IsUnock)
		{
			this.Card.SetActive(false);
		}
		// Missing PlayerPrefs keys read as 0, so with neither value saved the card is hidden.
		if (this.IsTutor && this.Card != null && PlayerPrefs.GetInt("Tutor") >= PlayerPrefs.GetInt("Zone"))
		{
			this.Card.SetActive(false);
		}
		if (lockedPosition.IsUnock)
		{
			lockedPosition.IsUnlock();
			itemSave.Busy();
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.GetComponent<Guest>() != null)
		{
			if (other.GetComponent<Guest>().IsPlayer)
			{
				if (this.Card != null)
				{
					this.Card.SetActive(true);
				}
			}
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.GetComponent<Guest>() != null)
		{
			if (other.GetComponent<Guest>().IsPlayer)
			{
				if (this.Card != null)
				{
					this.Card.SetActive(false);
				}
			}
		}
	}

	[SerializeField]
	private GameObject Card;

	public bool IsTutor;
}
