using UnityEngine;

/// <summary>
/// Marker for locked squares; holds no behaviour.
/// </summary>
public class SquareLock : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
}
