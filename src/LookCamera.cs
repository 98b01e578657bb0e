/*
 * Every frame, keeps a fixed pitch of 68.46399 degrees and copies the main camera's yaw and roll.
 */
using UnityEngine;

public class LookCamera : MonoBehaviour 
{
	private Transform _camera;
	void Start()
	{
		_camera = Camera.main.transform;
	}

	void Update()
	{
		if (_camera != null)
		{
			transform.eulerAngles = new Vector3(68.46399f, _camera.eulerAngles.y, _camera.eulerAngles.z);
		}
	}
}
