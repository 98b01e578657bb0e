/*
 * Gives a golfer a random animation speed, then shoots its Guest's ball five seconds later and
 * plays the Shoot animation. MoveToGame switches to a looping animation and hands movement to the
 * spline follower.
 */
using Dreamteck.Splines;
using UnityEngine;

public class AnimGolfChip : MonoBehaviour
{
	private void Start()
	{
		this._guest = base.GetComponent<Guest>();
		GetComponent<Animator>().SetFloat("Speed", UnityEngine.Random.Range(0.7f, 1.7f));
		Invoke("Shoot", 5f);
	}

	private void Shoot()
	{
		this._guest.ball.GetComponent<GolfBallSystem>().Shoot(0.7f, 15f, default(Vector3), null);
		base.GetComponent<Animator>().SetTrigger("Shoot");
	}

	private void MoveToGame()
	{
		base.GetComponent<Animator>().SetBool("Loop", true);
		SplineFollower follower = base.GetComponent<SplineFollower>();
		follower.enabled = true;
		follower.follow = true;
		(base.GetComponent<WalkAgentManager>() ?? base.gameObject.AddComponent<WalkAgentManager>()).playOnEnable = false;
	}

	private Guest _guest;
}
