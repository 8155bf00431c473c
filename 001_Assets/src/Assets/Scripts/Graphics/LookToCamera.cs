/*
 * Billboard component: each frame it turns this object so its forward and up match the camera
 * child's, which requires Init to run before the first Update.
 */
using UnityEngine;

public class LookToCamera : MonoBehaviour
{
	CameraBehaviour currentCamera;

	public void Init(CameraBehaviour _currentCamera)
	{
		currentCamera = _currentCamera;
	}

	private void Update()
	{
		transform.LookAt(transform.position + currentCamera.cameraChild.transform.rotation * Vector3.forward,
			currentCamera.cameraChild.transform.rotation * Vector3.up);
	}
}
