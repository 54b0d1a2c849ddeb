// Stand-in for the Diffusion native share sheet: there is no share sheet here, so it writes what it would share.
using UnityEngine;

public class Diffusion : MonoBehaviour
{
	public void Share(string message, string url, string imagePath)
	{
		Debug.Log("share sheet: " + message + " | " + url + " | " + imagePath);
	}
}
