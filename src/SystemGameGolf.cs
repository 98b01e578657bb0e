/*
 * Starts a golf round by running a coroutine that rotates the screen image for 4.75 seconds, stops
 * it, points the free-look camera at the flag-center object and spawns a ball at _startPoint.
 * Spawning also binds actionPushball to ForceBallToHole. LeaveSticman ends the round: it destroys
 * any ball, stops the screen rotation and resets the foot game's kick count.
 */
using System;
using System.Collections;
using Dreamteck.Splines;
using UI.Camera;
using UI.Game;
using UnityEngine;
using UnityEngine.Events;

public class SystemGameGolf : MonoBehaviour
{
	public UnityAction actionPushball { get; set; }

	private void Start()
	{
	}

	private void SpawnBall()
	{
		// The ball is a child of _startPoint, so the rotation and scale below are relative to it.
		this._ball = UnityEngine.Object.Instantiate(this._ballprefab, this._startPoint).transform;
		this._ball.localEulerAngles = new Vector3(90f, 0f, 0f);
		this._ball.transform.localScale = new Vector3(0.08f, 0.08f, 0.08f);
		this.actionPushball = this.ForceBallToHole;
	}

	private void ForceBallToHole()
	{

	}

	public void StartGameGolf(PointRoom pointRoom)
	{
		base.StartCoroutine(this.StartGame());
	}

	private IEnumerator StartGame()
	{
		ScreenRepImage.Instance.StartRotation(2f, 2f);
		yield return new WaitForSeconds(4.75f);
		ScreenRepImage.Instance.StopRepeat();
		MouseDetectionSystem.Instance.Camera.GetComponentInParent<CMFreeLookWithMonitor>().SetTarget(GameObject.Find(ConstantString.titleTagFlagCenter).transform);
		this._ball = null;
		this.SpawnBall();
		yield break;
	}

	public void LeaveSticman()
	{
		this._isActiveGame = false;
		ScreenRepImage.Instance.StopRepeat();
		// The ball is only destroyed when one exists, and the field is cleared so a later leave
		// call skips it.
		if (this._ball)
		{
			UnityEngine.Object.Destroy(this._ball.gameObject);
			this._ball = null;
		}
		MouseDetectionSystem.Instance._systemGameFoot.totalKicks = 0;
	}

	[SerializeField]
	private GameObject _ballprefab;

	[SerializeField]
	private Transform _startPoint;

	private Transform _ball;

	[SerializeField]
	private Transform _endPoint;

	[SerializeField]
	private float _force;

	
	[SerializeField]
	[Range(0f, 10f)]
	private float _marginError;

	[SerializeField]
	private PointRoom _pointRoom;

	public bool _isActiveGame;

	public SplineComputer splineComputer;
}
