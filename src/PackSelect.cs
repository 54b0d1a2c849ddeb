/*
 * Drives the pack selection window. It labels the buttons from Strings and shows a row only for
 * packs the player owns, with the completed-level count and gold percentage taken from
 * Globals.levelsArray. Button clicks are routed to other windows or to the sharing calls in
 * Globals and ShareIOS.
 */
using UnityEngine;
public class PackSelect : MonoBehaviour 
{
	public UILabel headerName;
	public UILabel shareButton;
	public UILabel storeButton;
	public UILabel leadsButton;
	public UILabel[] packLabels;
	public UIScrollView scrlview;

	public UILabel scoresLable;
	public Transform iosShare;
	public Transform androidShare;
	void Start () 
	{
		// Both share groups are switched off and then the Android one is switched back on, so only
		// androidShare ends up visible.
		iosShare.gameObject.SetActive(false);
		androidShare.gameObject.SetActive(false);
		androidShare.gameObject.SetActive(true);
		headerName.text = Strings.packHeader;
		scoresLable.text = Strings.scoresText + ":" + Globals.instance.currentScores.ToString();
		shareButton.text = Strings.shareButton;
		storeButton.text = Strings.storeButton;
		leadsButton.text = Strings.leadsText;
		foreach(UILabel lbl in packLabels)
		{
			Transform prnt = lbl.transform.parent;
			// Each label's parent is named with its pack number, which indexes packNames,
			// packPurchase and levelsArray. A non-numeric name makes int.Parse throw.
			int packNum = int.Parse(prnt.name);
			lbl.text = Strings.packNames[packNum];
			UILabel lblNum = prnt.FindChild("nums").GetComponent<UILabel>();
			UILabel lblGold = prnt.FindChild("gold").GetComponent<UILabel>();
			if (Globals.instance.packPurchase[packNum] || Globals.instance.premium_app)
			{
				int numOfLevels = 0;
				int numOfGold = 0;
				// levelsArray[pack, 0] holds the level count, and slots 1 to that count hold each
				// level's state: any non-zero value counts as done, and 2 also counts as gold.
				for ( int i = 1; i <= Globals.instance.levelsArray[packNum, 0]; i++)
				{
					if(Globals.instance.levelsArray[packNum, i] != 0)
					{
						numOfLevels++;
					}
					if(Globals.instance.levelsArray[packNum, i] == 2)
					{
						numOfGold++;
					}
				}
				// For 20 levels with 15 done and 5 gold, the labels read 15/20 and 25% (5 / 20 *
				// 100, rounded).
				numOfGold = Mathf.RoundToInt((float)numOfGold/Globals.instance.levelsArray[packNum, 0] * 100);
				lblNum.text = numOfLevels.ToString() + "/" + Globals.instance.levelsArray[packNum, 0].ToString();
				lblGold.text = numOfGold.ToString() + "% " + Strings.goldText;
			}
			else
			{
				prnt.gameObject.SetActive(false);
			}
		}
		if (Globals.instance.premium_app)
		{
			storeButton.transform.parent.gameObject.SetActive(false);
		}
		// The grid is repositioned after rows were hidden so the remaining rows close up, and then
		// the scroll view is reset to its start.
		scrlview.transform.GetChild(0).GetComponent<UIGrid>().Reposition();
		scrlview.ResetPosition();
	}

	void Update()
	{
		if (this.gameObject.activeSelf)
		{
			if (Input.GetKeyDown(KeyCode.Escape ) || Input.GetKeyDown(KeyCode.Backspace))
			{
				BackButtonClicked();
			}
		}
	}

	public void BackButtonClicked()
	{
		UIManager.instance.CloseWindow(gameObject);
		UIManager.instance.OpenWindow(UIManager.Window.MainScreen);
	}

	public void StoreButtonClicked()
	{
		UIManager.instance.CloseWindow(gameObject);
		UIManager.instance.OpenWindow(UIManager.Window.StoreScreen);
	}

	public void PackButtonClicked()
	{
		// The pressed button's name is the pack number, and its default color is kept for the
		// level select screen.
		Globals.instance.currentPack = int.Parse(UIButton.current.name);
		Globals.instance.currentPackColor = UIButton.current.defaultColor;
		UIManager.instance.CloseWindow(gameObject);
		UIManager.instance.OpenWindow(UIManager.Window.LevelSelect);
	}

	public void ShareButtonClicked()
	{
		ShareIOS.instance.ShareMessage();
	}

	public void FBButtonClicked()
	{
		Globals.instance.ShareFacebook();
	}

	public void VKButtonClicked()
	{
		Globals.instance.VKShare();
	}

	public void TWButtonClicked()
	{
		Globals.instance.ShareTW();
	}

	public void SettingsClicked()
	{
		UIManager.instance.HideWindow(this.transform);
		UIManager.instance.OpenPopUp(UIManager.Window.Options);
	}

	public void ShowLeaderboards()
	{
		Globals.instance.ShowLeads();
	}
}
