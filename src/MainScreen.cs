using UnityEngine;

public class MainScreen : MonoBehaviour {

	static public MainScreen instance;

	public UILabel playLabel;
	public UILabel settingsLabel;

	void Start () 
	{
		instance = this;

		playLabel.text = Strings.playButton;
		settingsLabel.text = Strings.settingsButton;
	}

	void Update()
	{
		if(gameObject.activeSelf)
		{
			#if UNITY_ANDROID
			if(Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Backspace))
			{
				Application.Quit();
			}
			#endif
		}	
	}

	public void PlayButtonClicked()
	{
		UIManager.instance.CloseWindow(gameObject);
		UIManager.instance.OpenWindow(UIManager.Window.PackSelect);
	}
	
	public void SettingsClicked()
	{
		UIManager.instance.HideWindow(transform);
		
		UIManager.instance.OpenPopUp(UIManager.Window.Options);
	}

	public void ShowLeaderboards()
	{
		Globals.instance.ShowLeads();
	}
}
