// Stand-in for 2D Toolkit's camera (tk2dCamera): it holds its settings beside the Camera; nothing is drawn.
using System;
using UnityEngine;

public class tk2dCamera : MonoBehaviour
{
	public tk2dCameraSettings CameraSettings = new tk2dCameraSettings();
}

[Serializable]
public class tk2dCameraSettings
{
	public float orthographicPixelsPerMeter = 100;
}
