/*
 * Plays the attached scale tween backwards by swapping its endpoints, then destroys the object
 * once the tween's duration has passed.
 */
using UnityEngine;

public class TweenScaleManager : MonoBehaviour {

	public TweenScale tw;

	void Start ()
	{
		tw = GetComponent<TweenScale>();
	}

	public void BackwardScale()
	{
		Vector3 tempVect = tw.to;
		tw.to = tw.from;
		tw.from = tempVect;
		tw.ResetToBeginning();
		tw.enabled = true;
		Invoke("DestroyObject",tw.duration);
	}

	public void DestroyObject()
	{
		Destroy(gameObject);
	}
}
