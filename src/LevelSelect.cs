using UnityEngine;

public class LevelSelect : MonoBehaviour {

	public UISprite firstButton;

	public UILabel headerName;

	void Start()
	{
		headerName.text = Strings.levelsHeader;

		firstButton.color = Globals.instance.currentPackColor;
		firstButton.GetComponent<UIButton>().defaultColor = firstButton.color;
		firstButton.GetComponent<UIButton>().hover = firstButton.color;
		firstButton.GetComponent<UIButton>().pressed = firstButton.color;
		firstButton.GetComponent<UIButton>().UpdateColor(true, true);

		firstButton.transform.GetComponentInChildren<UILabel>().text = "1";

		if(Globals.instance.levelsArray[Globals.instance.currentPack,1] != 1 && Globals.instance.levelsArray[Globals.instance.currentPack,1] != 2)
		{
			firstButton.transform.GetComponentInChildren<UI2DSprite>().color = new Color(0,0,0,0);
		}
		else
		if(Globals.instance.levelsArray[Globals.instance.currentPack,1] == 1)
		{
			firstButton.transform.GetComponentInChildren<UI2DSprite>().color = new Color(0,0,0,0.38f);
		}
		else
		{
			firstButton.transform.GetComponentInChildren<UI2DSprite>().color = new Color(1,0.92f,0,1);
		}

		for(int i = 1; i < Globals.instance.levelsArray[Globals.instance.currentPack,0]; i ++)
		{
			Vector3 temPos = firstButton.transform.localPosition;
			temPos.x += 80*(i-Mathf.Floor(i/5)*5);
			temPos.y -= 80*Mathf.Floor(i/5);

			UISprite tempButton = Instantiate(firstButton) as UISprite;

			tempButton.transform.parent = firstButton.transform.parent;
			tempButton.transform.localScale = Vector3.one;
			tempButton.transform.localPosition = temPos;
			tempButton.transform.GetComponentInChildren<UILabel>().text = (i+1).ToString();
			tempButton.gameObject.name = (i+1).ToString();

			if(Globals.instance.levelsArray[Globals.instance.currentPack,i+1] != 1 && Globals.instance.levelsArray[Globals.instance.currentPack,i+1] != 2)
			{
				tempButton.transform.GetComponentInChildren<UI2DSprite>().color = new Color(0,0,0,0);
			}
			else
			if(Globals.instance.levelsArray[Globals.instance.currentPack,i+1] == 1)
			{
				tempButton.transform.GetComponentInChildren<UI2DSprite>().color = new Color(0,0,0,0.38f);
			}
			else
			{
				tempButton.transform.GetComponentInChildren<UI2DSprite>().color = new Color(1,0.92f,0,1);
			}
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

	public void BackButtonClicked()
	{
		UIManager.instance.CloseWindow(gameObject);
		UIManager.instance.OpenWindow(UIManager.Window.PackSelect);
	}

	public void LevelButtonClicked()
	{
		UIManager.instance.CloseWindow(gameObject);

		Globals.instance.currentLevel = int.Parse(UIButton.current.name);

		UIManager.instance.OpenWindow(UIManager.Window.GameScreen);
	}

	public void SettingsClicked()
	{
		UIManager.instance.HideWindow(transform);
		
		UIManager.instance.OpenPopUp(UIManager.Window.Options);
	}
}
