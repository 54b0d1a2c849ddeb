/*
 * Keeps a singleton that holds the diffusion component disabled until ShareMessage passes it the
 * share text, the URL and an image path inside streaming assets.
 */
using UnityEngine;

public class ShareIOS : MonoBehaviour 
{
	public static ShareIOS instance;
	public Diffusion diffusion;

	void Awake () 
	{
		instance = this;
		diffusion.gameObject.SetActive(false);
		diffusion.enabled = false;
	}
	
	void Start () 
	{
	}

	public void ShareMessage()
	{
		diffusion.Share(Strings.shareMessage, Strings.shareIOSURL, "file://" + Application.streamingAssetsPath + "/share_shield.jpg");
	}
}
