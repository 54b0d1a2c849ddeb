/*
 * Clicking this empty square calls ResetLine on LinesManager when one exists.
 */
using UnityEngine;

public class SquareEmpty : MonoBehaviour {

	void OnMouseDown()
	{
		if(LinesManager.instance != null)
		{
			LinesManager.instance.ResetLine();
		}
	}
}
