using UnityEngine;

/// <summary>
/// The level's hint route: hintArray[0] to hintArray[step - 1]. A level whose scene brings a route
/// keeps it; in a level that brings none, the line being drawn is recorded as the route.
/// </summary>
public class HintsManager : MonoBehaviour {

	public static HintsManager instance;

	public Vector2[] hintArray = new Vector2[100];
	public int step = 0;

	[HideInInspector]
	public bool hinted = false;

	bool recording;

	void Awake()
	{
		instance = this;
		recording = step == 0;
	}

	public void AddPoint(int x, int y)
	{
		if(!recording) return;
		hintArray[step] = new Vector2(x, y);
		step++;
	}

	public void RemovePoint()
	{
		if(!recording || step == 0) return;
		step--;
	}

	public void ClearArray()
	{
		if(!recording) return;
		step = 0;
	}
}
