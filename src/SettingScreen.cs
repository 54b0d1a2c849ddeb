/*
 * Runs the options popup, which has a general tab (background, sound, restore, rating, promo code)
 * and a palette tab. Start fills the labels and builds the palette list by cloning one template
 * toggle, locking paid palettes unless all_palettes or premium_app is owned. Toggle handlers write
 * the choice into Globals, refresh colors and save. Purchase and restore go through OpenIABClass,
 * which calls PalettePurchased back when the palette purchase succeeds.
 */
using UnityEngine;

public class SettingScreen : MonoBehaviour {

	/// <summary>
	/// Set in Awake. OpenIABClass checks it so it can unlock palettes as soon as the palette
	/// purchase succeeds.
	/// </summary>
	public static SettingScreen instance;
	public UILabel headerName;
	public UILabel generalViewName;
	public UILabel paletteViewName;

	public UILabel palettesPurchaseLable;

	public UILabel darkBackName;
	public UILabel lightBackName;
	public UILabel restoreName;
	public UILabel rateName;
	public UILabel soundName;
	public UILabel promoName;
	public UILabel onLabel;
	public UILabel offLabel;

	public GameObject generalView;
	public GameObject paletteView;

	public UIScrollView paletteScrollView;
	public UIScrollBar paletteScrollBar;

	public UIToggle generalToggle;
	public UIToggle paletteToggle;

	public UIToggle darkToggle;
	public UIToggle lightToggle;
	public UIToggle paletteItem;
	public UIToggle soundToggle;

	/// <summary>
	/// Slots 1 to numOfPalette hold the palette rows and slot 0 stays unused, so numOfPalette can
	/// be at most 9.
	/// </summary>
	private UIToggle[] paletteItems = new UIToggle[10];

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		// palleteNavigate is set by StoreScreen's palette button and by a palette purchase. It is
		// used here to open the palette tab and is then cleared.
		if (Globals.instance.palleteNavigate)
		{
			generalToggle.value = false;
			paletteToggle.value = true;
			Globals.instance.palleteNavigate = false;
		}
		soundToggle.value = Globals.instance.snd;
		headerName.text = Strings.settingsHeader;
		generalViewName.text = Strings.generalViewName;
		paletteViewName.text = Strings.paletteViewName;
		darkBackName.text = Strings.darkBackName;
		lightBackName.text = Strings.lightBackName;
		restoreName.text = Strings.restoreName;
		rateName.text = Strings.rateName;
		soundName.text = Strings.soundName;
		promoName.text = Strings.promoName;
		onLabel.text = Strings.on;
		offLabel.text = Strings.off;
		palettesPurchaseLable.text = Strings.palettesPurchase;
		Transform colorsParent = paletteItem.transform.FindChild("Colors");
		// The template row is palette 1 and reads paletteArray row 2. In general, palette n reads
		// row n + 1.
		colorsParent.FindChild("1").GetComponent<UISprite>().color = Globals.instance.paletteArray[2, 1];
		colorsParent.FindChild("2").GetComponent<UISprite>().color = Globals.instance.paletteArray[2, 2];
		colorsParent.FindChild("3").GetComponent<UISprite>().color = Globals.instance.paletteArray[2, 3];
		colorsParent.FindChild("4").GetComponent<UISprite>().color = Globals.instance.paletteArray[2, 4];
		paletteItem.GetComponent<UILabel>().text = Strings.paletteNames[1];
		paletteItem.value = false;
		UI2DSprite lockSprite = paletteItem.transform.FindChild("lock").GetComponent<UI2DSprite>();
		lockSprite.enabled = false;
		paletteItems[1] = paletteItem;
		// Each copy i becomes palette i + 1. It is placed i * 70 units below the template, named
		// with its palette number and filled from paletteArray row i + 2. With numOfPalette 4,
		// copies 1 to 3 are palettes 2 to 4 at offsets -70, -140 and -210.
		for(int i = 1; i < Globals.instance.numOfPalette; i++)
		{
			Vector3 pos = paletteItem.transform.localPosition;
			pos.y -= i * 70f;
			UIToggle item = Instantiate(paletteItem) as UIToggle;
			paletteItems[i + 1] = item;
			item.transform.parent = paletteItem.transform.parent;
			item.transform.localPosition = pos;
			item.transform.localScale = Vector3.one;
			item.GetComponent<UILabel>().text = Strings.paletteNames[i + 1];
			item.gameObject.name = (i + 1).ToString();
			colorsParent = item.transform.FindChild("Colors");
			colorsParent.FindChild("1").GetComponent<UISprite>().color = Globals.instance.paletteArray[i + 2, 1];
			colorsParent.FindChild("2").GetComponent<UISprite>().color = Globals.instance.paletteArray[i + 2, 2];
			colorsParent.FindChild("3").GetComponent<UISprite>().color = Globals.instance.paletteArray[i + 2, 3];
			colorsParent.FindChild("4").GetComponent<UISprite>().color = Globals.instance.paletteArray[i + 2, 4];
			item.value = false;
			lockSprite = item.transform.FindChild("lock").GetComponent<UI2DSprite>();
			lockSprite.enabled = false;
			// Without all_palettes or premium_app, copies with i above 1 are disabled and show the
			// lock. So palettes 1 and 2 stay free, and palette 3 onward is locked.
			if(!Globals.instance.all_palettes && !Globals.instance.premium_app && i > 1)
			{
				item.enabled = false;
				lockSprite.enabled = true;
			}
			// The saved palette is ticked here; for example, currentPalette 3 matches copy i = 2.
			// Palette 1 is handled after the loop.
			if(Globals.instance.currentPalette - 1 == i)
			{
				item.value = true;
			}
		}
		if (Globals.instance.currentPalette == 1)
		{
			paletteItem.value = true;
		}
		if (Globals.instance.all_palettes || Globals.instance.premium_app)
		{
			palettesPurchaseLable.transform.parent.gameObject.SetActive(false);
		}
		// currentBackground 0 means the dark background and 1 the light one, the same values
		// BackgroundToggleChanged writes.
		if (Globals.instance.currentBackground == 0)
		{
			darkToggle.value = true;
			lightToggle.value = false;
		}
		else
		{
			darkToggle.value = false;
			lightToggle.value = true;
		}	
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

	public void BackgroundToggleChanged()
	{
		if (darkToggle.value)
		{
			Globals.instance.currentBackground = 0;
		}
		else
		{
			Globals.instance.currentBackground = 1;
		}
		Globals.instance.UpdateColors();
		Globals.instance.SaveGame();
	}

	public void SoundToggleChanged()
	{
		Globals.instance.snd = soundToggle.value;
		SoundController.SoundSwitch = Globals.instance.snd;
		Globals.instance.SaveGame();
	}

	public void GeneralToggleChanged()
	{
		if (generalToggle.value)
		{
			generalView.SetActive(true);
			paletteView.SetActive(false);
		}
		else
		{
			generalView.SetActive(false);
			paletteView.SetActive(true);
		}
		paletteScrollView.ResetPosition();
	}

	public void PaletteToggleChanged()
	{
		if (UIToggle.current.value)
		{
			// A row's name is its palette number, so row 3 gives pNum 4. currentPalette then
			// becomes 3, and colors 2 to 5 come from paletteArray row 4, matching how Start filled
			// the swatches.
			int pNum = int.Parse(UIToggle.current.name) + 1;
			Globals.instance.currentPalette = pNum - 1;
			Globals.instance.colors[2] = Globals.instance.paletteArray[pNum, 1];
			Globals.instance.colors[3] = Globals.instance.paletteArray[pNum, 2];
			Globals.instance.colors[4] = Globals.instance.paletteArray[pNum, 3];
			Globals.instance.colors[5] = Globals.instance.paletteArray[pNum, 4];
			Globals.instance.UpdateColors();
			Globals.instance.SaveGame();
		}
	}

	public void PalettePurchased()
	{
		// Relies on Start having filled paletteItems. Each row loses its lock and is enabled
		// again, and the purchase button row is hidden.
		for(int i = 1; i <= Globals.instance.numOfPalette; i++)
		{
			paletteItems[i].transform.FindChild("lock").gameObject.SetActive(false);
			paletteItems[i].enabled = true;
		}
		palettesPurchaseLable.transform.parent.gameObject.SetActive(false);
	}

	public void PurchasePalettes()
	{
		OpenIABClass.instance.BuyIAP(OpenIABClass.all_palettes);
	}

	public void BackButtonClicked()
	{
		UIManager.instance.CloseWindow(gameObject);
		// ShowWindow pairs with the HideWindow call that PackSelect and StoreScreen make before
		// opening this popup.
		UIManager.instance.ShowWindow();
	}

	public void RestoreClicked()
	{
		OpenIABClass.instance.RestoreIAPS();
	}

	public void RateAppClicked()
	{
		// appRated is saved before the store page opens.
		Globals.instance.appRated = true;
		Globals.instance.SaveGame();
		Application.OpenURL(Strings.rateURL);
	}

	public void PromoCodeClicked()
	{
		UIManager.instance.OpenPopUp(UIManager.Window.PromoCode);
	}
}
