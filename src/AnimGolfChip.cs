using Dreamteck.Splines;
using UnityEngine;

// Token: 0x02000047 RID: 71
public class AnimGolfChip : MonoBehaviour
{
	// Token: 0x060001E9 RID: 489 RVA: 0x35C26C File Offset: 0x35C26C
	private void Start()
	{
		this._guest = base.GetComponent<Guest>();
		// Each golfer gets its own animation speed between 0.7 and 1.7.
		GetComponent<Animator>().SetFloat("Speed", UnityEngine.Random.Range(0.7f, 1.7f));
		// Shoot fires once, 5 seconds after Start. It is invoked by name, so renaming the method
		// breaks the call.
		Invoke("Shoot", 5f);
	}

	// Token: 0x060001EA RID: 490 RVA: 0x35C2D4 File Offset: 0x35C2D4
	private void Shoot()
	{
		this._guest.ball.GetComponent<GolfBallSystem>().Shoot(0.7f, 15f, default(Vector3), null);
		base.GetComponent<Animator>().SetTrigger("Shoot");
	}

	// Token: 0x060001EB RID: 491 RVA: 0x35C31C File Offset: 0x35C31C
	private void MoveToGame()
	{
		// The animation loops while the guest follows its spline.
		base.GetComponent<Animator>().SetBool("Loop", true);
		SplineFollower component = base.GetComponent<SplineFollower>();
		component.enabled = true;
		component.follow = true;
		(base.GetComponent<WalkAgentManager>() ?? base.gameObject.AddComponent<WalkAgentManager>()).playOnEnable = false;
	}

	// Token: 0x040000D7 RID: 215
	private Guest _guest;
}
