/*
 * Spins the icon 1.5 degrees per frame until CloseLoading has UIManager close the window.
 */
using UnityEngine;

public class LoadingScreen : MonoBehaviour {

	public static LoadingScreen instance;

	public Transform icon;

	void Awake ()
	{
		instance = this;
	}

	void Update()
	{
		icon.Rotate(0,0,-1.5f);
	}

	public void CloseLoading()
	{
		UIManager.instance.CloseWindow(gameObject);
	}
}
