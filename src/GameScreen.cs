using UnityEngine;

public class GameScreen : MonoBehaviour {

	public static GameScreen instance;

	public UILabel level;
	public UILabel moves;
	public UILabel hintCount;

	public UIButton restart;
	public UIButton undo;
	public UIButton hint;

	public Transform[] tutorials;

	float hintTime;

	void Awake () 
	{
		instance = this;
	}

	void Start()
	{
		hintCount.text = Globals.instance.numOfHints.ToString();

		if(Globals.instance.adsPassed > 1)
		{
			if(!Globals.instance.interstitial.IsLoaded())
			{
				ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
			}
		}



		Application.LoadLevelAdditive(Globals.instance.currentPack.ToString()+"-"+Globals.instance.currentLevel.ToString());
		
		level.text = Globals.instance.currentLevel.ToString();

		if(Globals.instance.currentPack == 1)
		switch(Globals.instance.currentLevel)
		{
		case 1: 
		{
			Transform t = Instantiate(tutorials[0]) as Transform;
			t.parent = transform;
			t.localScale = Vector3.one;
			t.localPosition = Vector3.zero;

			t = Instantiate(tutorials[1]) as Transform;
			t.parent = transform;
			t.localScale = Vector3.one;
			t.localPosition = Vector3.zero;
		}break;
		case 2: 
		{
			Transform t = Instantiate(tutorials[2]) as Transform;
			t.parent = transform;
			t.localScale = Vector3.one;
			t.localPosition = Vector3.zero;
		}break;
		case 5:
		{ 
			Transform t = Instantiate(tutorials[3]) as Transform;
			t.parent = transform;
			t.localScale = Vector3.one;
			t.localPosition = Vector3.zero;
		}break;
		case 6:
		{ 
			Transform t = Instantiate(tutorials[4]) as Transform;
			t.parent = transform;
			t.localScale = Vector3.one;
			t.localPosition = Vector3.zero;
		}break;
		default:break;
		}

		hintTime = Time.time;

		UpdateMovesLable();
	}

	void Update()
	{
		UpdateMovesLable();

		if(gameObject.activeSelf)
		{
			if(LinesManager.instance != null && !LinesManager.instance.gameObject.activeSelf)
			{
				LinesManager.instance.gameObject.SetActive(true);
			}

			if(FieldManager.instance != null && !FieldManager.instance.gameObject.activeSelf)
			{
				FieldManager.instance.gameObject.SetActive(true);
				
				LinesManager.instance.UpdateColors();
				FieldManager.instance.UpdateColors();
			}
			
			hintCount.text = Globals.instance.numOfHints.ToString();

			#if UNITY_ANDROID
			if(Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Backspace))
			{
				BackButtonClicked();
			}
			#endif

			if(Time.time > hintTime + 45) 
			{
				HighlightHintButton();

				hintTime = Time.time;
			}
		}
	}

	public void UpdateMovesLable()
	{
		if(FieldManager.instance != null && moves != null) moves.text = FieldManager.instance.numOfMoves.ToString()+"/[ffaa00]"+FieldManager.instance.bestMoves.ToString();
	}
	
	public void BackButtonClicked()
	{
		UIManager.instance.CloseWindow(gameObject);
		UIManager.instance.OpenWindow(UIManager.Window.LevelSelect);
	}

	public void HideGameplayButtons()
	{
		TweenPosGameplayButtons(restart);
		TweenPosGameplayButtons(undo);
		TweenPosGameplayButtons(hint);
	}

	public void HighlightHintButton()
	{
		hint.GetComponent<TweenRotation>().ResetToBeginning();
		hint.GetComponent<TweenRotation>().enabled = true;
	}

	void TweenPosGameplayButtons(UIButton btn)
	{
		TweenPosition tw = btn.GetComponent<TweenPosition>();
		
		tw.from = btn.transform.localPosition;
		tw.to = btn.transform.localPosition;
		tw.to.y -= 80;
		
		tw.style = UITweener.Style.Once;

		var momentCurve = new AnimationCurve();
		momentCurve.AddKey(0,0); momentCurve.AddKey(1,1);
		tw.animationCurve = momentCurve;
		tw.duration = 0.5f;
		
		tw.enabled = true;
		tw.ResetToBeginning();

		btn.enabled = false;
	}
	
	void OnDestroy()
	{
		if(FieldManager.instance != null) Destroy(FieldManager.instance.gameObject);
		if(LinesManager.instance != null) Destroy(LinesManager.instance.gameObject);
		if(HintsManager.instance != null) Destroy(HintsManager.instance.gameObject);
	}

	public void SettingsClicked()
	{
		UIManager.instance.HideWindow(transform);
		
		if(LinesManager.instance != null)
		{
			LinesManager.instance.gameObject.SetActive(false);
		}
		
		if(FieldManager.instance != null)
		{
			FieldManager.instance.gameObject.SetActive(false);
		}
		
		UIManager.instance.OpenPopUp(UIManager.Window.Options);
	}
	
	public void ShowWinWindow()
	{
		HideGameplayButtons();
		
		UIManager.instance.OpenChildPopUp(UIManager.Window.WinScreen, transform);
	}
	
	public void ReloadScreen()
	{	
		UIManager.instance.CloseWindow(gameObject);
		UIManager.instance.OpenWindow(UIManager.Window.GameScreen);
	}
	
	public void UndoMove()
	{
		if(FieldManager.instance != null)
		{
			FieldManager.instance.UndoMove();
		}
	}
	
	public void ShowHint()
	{
		if(HintsManager.instance.hinted) return;

		if(Globals.instance.numOfHints > 0)
		{
			Globals.instance.numOfHints--;
			
			HintsManager.instance.hinted = true;
			LinesManager.instance.ShowHint();
		}
		else
		{
			Globals.instance.SetLayerRecursively(LinesManager.instance.gameObject, 2);
			Globals.instance.SetLayerRecursively(FieldManager.instance.gameObject, 2);
			
			UIManager.instance.OpenPopUp(UIManager.Window.HintsIAP);
		}
	}
}
