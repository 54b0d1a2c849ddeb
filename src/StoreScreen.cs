/*
 * Fills the store window from Strings. It hides pack rows already bought, and hides the premium
 * row once premium_app is owned. Button presses become OpenIABClass.BuyIAP calls chosen by each
 * button's name, while the palette and settings buttons hide this window and open the options
 * popup instead.
 */
using UnityEngine;

public class StoreScreen : MonoBehaviour {

	public UILabel headerName;
	public UILabel palletesButton;
	public UILabel adRemoveText;
	public UILabel premiumButton;
	public UILabel premiumDescrip;
	public UILabel[] packLabels;
	public UILabel[] hintsText;
	public UILabel hintsHeaderText;
	public UIScrollView scrlview;

	void Start () 
	{
		headerName.text = Strings.storeHeader;
		palletesButton.text = Strings.palletesButton;
		adRemoveText.text = Strings.adRemovePack;
		premiumButton.text = Strings.premiumButton;
		premiumDescrip.text = Strings.premiumDescr;
		hintsHeaderText.text = Strings.hintsHeaderText + ":";
		for (int i = 0; i < hintsText.Length; i++)
		{
			// The label's existing text is kept, and the hint word is appended after a space.
			hintsText[i].text = hintsText[i].text + " " + Strings.hintText;
		}
		foreach (UILabel lbl in packLabels)
		{
			Transform prnt = lbl.transform.parent;
			int packNum = int.Parse(prnt.name);
			lbl.text = Strings.packNames[packNum];
			UILabel lblNum = prnt.FindChild("nums").GetComponent<UILabel>();
			UILabel lblDesc = prnt.FindChild("description").GetComponent<UILabel>();
			if (Globals.instance.packPurchase[packNum])
			{
				prnt.gameObject.SetActive(false);
			}
			else
			{
				// Packs not yet bought show 0 out of their level count, read from
				// levelsArray[pack, 0].
				lblNum.text = "0/" + Globals.instance.levelsArray[packNum, 0].ToString();
				lblDesc.text = Strings.packDescriptions[packNum];
			}
		}
		if (Globals.instance.premium_app)
		{
			premiumButton.transform.parent.gameObject.SetActive(false);
		}
		// Repositioning the grid after hiding rows lets the visible rows close up before the
		// scroll view resets.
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
		UIManager.instance.OpenWindow(UIManager.Window.PackSelect);
	}

	public void PackButtonClicked()
	{
		int packNum = int.Parse(UIButton.current.name);
		// Button names map to SKUs: 4 and 5 buy the matching level pack, and any other number does
		// nothing. A non-numeric name makes int.Parse throw.
		switch(packNum)
		{
			case 4:
				OpenIABClass.instance.BuyIAP(OpenIABClass.levelpack_4);
				break;
			case 5:
				OpenIABClass.instance.BuyIAP(OpenIABClass.levelpack_5);
				break;
		}
	}

	public void HintIAPButtonClicked()
	{
		int hintsNum = int.Parse(UIButton.current.name);
		// Hint buttons are named with the pack size 5, 15 or 25, and any other size starts no
		// purchase.
		switch(hintsNum)
		{
			case 5:
				OpenIABClass.instance.BuyIAP(OpenIABClass.hints5);
				break;
			case 15:
				OpenIABClass.instance.BuyIAP(OpenIABClass.hints15);
				break;
			case 25:
				OpenIABClass.instance.BuyIAP(OpenIABClass.hints25);
				break;
		}
	}

	public void PaletteButtonClicked()
	{
		// Setting palleteNavigate makes SettingScreen open on its palette tab.
		Globals.instance.palleteNavigate = true;
		UIManager.instance.HideWindow(this.transform);
		UIManager.instance.OpenPopUp(UIManager.Window.Options);
	}

	public void SettingsClicked()
	{
		UIManager.instance.HideWindow(this.transform);
		UIManager.instance.OpenPopUp(UIManager.Window.Options);
	}

	public void PremiumButtonClicked()
	{
		OpenIABClass.instance.BuyIAP(OpenIABClass.premium_app);
	}
}
