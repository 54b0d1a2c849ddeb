/*
 * Keeps the first camera as the shared instance. A later copy hands its pixels-per-meter and
 * position to that instance and destroys itself. UpdateColor applies palette color 1.
 */
using UnityEngine;

public class GameCamera : MonoBehaviour {

	public static GameCamera instance;

	void Awake()
	{
		if(instance == null)
		{
			instance = this;
		}
		else
		{
			instance.GetComponent<tk2dCamera>().CameraSettings.orthographicPixelsPerMeter = GetComponent<tk2dCamera>().CameraSettings.orthographicPixelsPerMeter;
			instance.transform.localPosition = transform.localPosition;
			Destroy(gameObject);
		}
	}

	public void UpdateColor()
	{
		GetComponent<tk2dCamera>().camera.backgroundColor = Globals.instance.colors[1];
	}
}
