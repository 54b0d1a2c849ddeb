using UnityEngine;

public class HintsIAPScreen : MonoBehaviour {

	public UILabel[] hintsText;
	public UILabel bestDealText;
	public UILabel shareText;

	public Transform shareButtons; 

	void Start () 
	{
		for(int i = 0; i < hintsText.Length; i ++)
		{
			hintsText[i].text += " " + Strings.hintText;
		}

		bestDealText.text = Strings.bestDealText;

		shareButtons.gameObject.SetActive(false);
		if(!Globals.instance.hintShareUsed)
		{
			shareText.text = Strings.shareHintText;
			shareButtons.gameObject.SetActive(true);
		}

	}

	void Update()
	{
		if(gameObject.activeSelf)
		{
			#if UNITY_ANDROID
			if(Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Backspace))
			{
				BackButtonClicked();
			}
			#endif
		}
	}

	public void HintIAPButtonClicked()
	{
		int hintsAdd = int.Parse(UIButton.current.name);

		switch(hintsAdd)
		{
		case 5:{
			OpenIABClass.instance.BuyIAP(OpenIABClass.hints5);
		}break;
		case 15:{
			OpenIABClass.instance.BuyIAP(OpenIABClass.hints15);
		}break;
		case 25:{
			OpenIABClass.instance.BuyIAP(OpenIABClass.hints25);
		}break;
		default:break;
		}
	}

	public void BackButtonClicked()
	{
		UIManager.instance.CloseWindow(gameObject);
		
		Globals.instance.SetLayerRecursively(LinesManager.instance.gameObject, 0);
		Globals.instance.SetLayerRecursively(FieldManager.instance.gameObject, 0);
		
		UIManager.instance.ShowWindow();
	}

	public void ShareButtonClicked()
	{
		ShareIOS.instance.ShareMessage();
	}

	public void FBButtonClicked()
	{
		Globals.instance.ShareFacebook();
		Invoke("ShareUsed",1f);
	}

	public void VKButtonClicked()
	{
		Globals.instance.VKShare();
		Invoke("ShareUsed",1f);
	}
	
	public void TWButtonClicked()
	{
		Globals.instance.ShareTW();
		Invoke("ShareUsed",1f);
	}

	public void ShareUsed()
	{
		shareButtons.gameObject.SetActive(false);
		Globals.instance.hintShareUsed = true;
		Globals.instance.numOfHints+=2;

		Globals.instance.SaveGame();
	}
}
