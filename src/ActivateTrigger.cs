using UnityEngine;

public class ActivateTrigger : MonoBehaviour
{
	private void Start()
	{
		LockedPosition component = base.GetComponent<LockedPosition>();
		ItemSave component2 = base.GetComponent<ItemSave>();
		// A non-tutorial card starts hidden unless the slot is already unlocked.
		bool flag = !this.IsTutor && this.Card != null && !component.IsUnock;
		if (flag)
		{
			this.Card.SetActive(false);
		}
		// Missing PlayerPrefs keys read as 0, so a fresh save hides the tutorial card (0 >= 0).
		bool flag2 = this.IsTutor && this.Card != null && PlayerPrefs.GetInt("Tutor") >= PlayerPrefs.GetInt("Zone");
		if (flag2)
		{
			this.Card.SetActive(false);
		}
		bool isUnock = component.IsUnock;
		if (isUnock)
		{
			// An unlocked slot is restored and marked busy at startup.
			component.IsUnlock();
			component2.Busy();
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		// Only the player toggles the card. A null Card is skipped.
		bool flag = other.GetComponent<Guest>() != null;
		if (flag)
		{
			bool isPlayer = other.GetComponent<Guest>().IsPlayer;
			if (isPlayer)
			{
				bool flag2 = this.Card != null;
				if (flag2)
				{
					this.Card.SetActive(true);
				}
			}
		}
	}

	private void OnTriggerExit(Collider other)
	{
		bool flag = other.GetComponent<Guest>() != null;
		if (flag)
		{
			bool isPlayer = other.GetComponent<Guest>().IsPlayer;
			if (isPlayer)
			{
				bool flag2 = this.Card != null;
				if (flag2)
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
