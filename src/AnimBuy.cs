/*
 * Sends a coin jumping to the inventory's money arrow when the player enters this trigger. _isTrig
 * allows one coin per entry and is cleared on exit, while _delta counts coins and varies the spawn
 * point and the delay.
 */
using System.Threading.Tasks;
using DG.Tweening;
using UnityEngine;

public class AnimBuy : MonoBehaviour
{
	private void Start()
	{
		this._buyPlacement = base.GetComponent<BuyPlacement>();
	}

	private async void OnTriggerStay(Collider other)
	{
		// Only the player starts a coin flight. Other colliders entering the trigger are ignored.
		if (other.GetComponent<Guest>() != null && other.GetComponent<Guest>().IsPlayer)
		{
			if (!this._isTrig)
			{
				this._isTrig = true;
				GameObject coin;
				// This check runs before the increment, so a _delta of 200, 401, 602 and so on
				// spawns the coin above this object.
				if (this._delta % 201 != 200)
				{
					coin = UnityEngine.Object.Instantiate<GameObject>(this.moneyPrefab, Camera.main.transform.position, this.moneyPrefab.transform.rotation);
				}
				else
				{
					coin = UnityEngine.Object.Instantiate<GameObject>(this.moneyPrefab, base.transform.position + new Vector3(0f, 3f, 0f), this.moneyPrefab.transform.rotation);
				}
				this._timer = 0;
				this._timer2 = 0;
				// After the increment, counts of 500, 1500 and so on wait 275 ms instead of 350.
				if (++this._delta % 1000 == 500)
				{
					await Task.Delay(275);
				}
				else
				{
					await Task.Delay(350);
				}
				// The arrow's position is read after the delay.
				coin.transform.DOJump(Singletone<Inventory>.Instance.moneyArrow.transform.position, 5f, 1, 1.25f, false);
				await Task.Delay(1000);
			}
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.GetComponent<Guest>() != null && other.GetComponent<Guest>().IsPlayer && this._isTrig)
		{
			this._isTrig = false;
		}
	}

	[SerializeField]
	private GameObject moneyPrefab;

	private int _delta;

	private int _timer;

	private int _timer2;

	private bool _isTrig;

	private BuyPlacement _buyPlacement;
}
