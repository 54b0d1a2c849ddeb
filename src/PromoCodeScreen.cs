/*
 * Builds a code from the names of pressed number buttons and grants a reward when it equals one of
 * two codes from Strings.
 */
using UnityEngine;

public class PromoCodeScreen : MonoBehaviour {

	private string promoS = string.Empty;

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

	public void NumberClicked()
	{
		// Presses stop adding characters once the code passes 12 characters, and nothing in this
		// class clears it.
		if (promoS.Length > 12)
		{
			return;
		}
		promoS += UIButton.current.name;
		// The first code can be redeemed only once, guarded by promo1Used. The second code unlocks
		// packs 4 and 5 and has no such flag.
		if (promoS == Strings.promo1 && !Globals.instance.promo1Used)
		{
			SoundController.SoundPlay("win", false);
			Globals.instance.numOfHints += 10;
			Globals.instance.promo1Used = true;
			Globals.instance.SaveGame();
			UIManager.instance.CloseWindow(this.gameObject);
		}
		if(promoS == Strings.promo2)
		{
			SoundController.SoundPlay("win", false);
			Globals.instance.packPurchase[4] = true;
			Globals.instance.packPurchase[5] = true;
			Globals.instance.SaveGame();
			UIManager.instance.CloseWindow(this.gameObject);
		}
	}

	public void BackButtonClicked()
	{
		UIManager.instance.CloseWindow(gameObject);
	}
}
