/*
 * Tests the store against OnePF's billing events. Paid raises purchaseSucceededEvent itself, with
 * only a SKU set, while store buttons go through the game, whose answer here is logged as not
 * paid. Unpaid answers must grant nothing, paid SKUs must grant what they name, and a restore that
 * finds no purchase must clear what was set.
 */
using System.Linq;
using OnePF;
using UnityEngine;
using Xunit;

public class BillingTests : Play
{
	static void Paid(string sku)
	{
		OpenIABEventManager.purchaseSucceededEvent(new Purchase { Sku = sku });
	}

	[Fact]
	public void APurchaseAnsweredUnpaidClosesTheLoadingWindowAndGrantsNothing()
	{
		Do("click Play", "click Store");
		UIButton five = Object.FindObjectsOfType<UIButton>().Last(b => b.name == "5");
		Player.Click(five.gameObject);
		// One frame delivers the click and opens the loading window; two frames later the window
		// must be gone and the failure logged.
		Player.Frame();
		Assert.True(LoadingScreen.instance != null);
		Player.Frame();
		Player.Frame();
		Assert.True(LoadingScreen.instance == null);
		Assert.True(Logged("purchaseFailedEvent: not paid: hints_5"));
		Assert.Equal(3, Globals.instance.numOfHints);
		Do("click Premium", "click Palettes", "click BuyPalettes", "click Options/Back", "click StoreScreen/4");
		Assert.False(Globals.instance.premium_app || Globals.instance.all_palettes || Globals.instance.packPurchase[4] || Globals.instance.noADS);
	}

	[Fact]
	public void PaidAnswersGrantWhatWasBought()
	{
		Do("click Play", "click Store");
		Paid(OpenIABClass.hints5);
		Do("wait 0.1");
		// Eight is the three hints that the unpaid test still finds plus the five of hints_5; a
		// consumable alone must leave adverts on.
		Assert.Equal(8, Globals.instance.numOfHints);
		Assert.True(Logged("consumePurchaseSucceededEvent: hints_5"));
		Assert.False(Globals.instance.noADS);
		Paid(OpenIABClass.levelpack_4);
		Do("wait 0.1");
		Assert.True(Globals.instance.packPurchase[4] && Globals.instance.noADS);
		Assert.Contains("button 4\n    name: RANDOM PACK\n    nums: 0/25", Look());
		Paid(OpenIABClass.premium_app);
		Do("wait 0.1");
		Assert.True(Globals.instance.premium_app);
		Assert.Contains("button 5\n    name: NO WALLS PACK", Look());
		Assert.DoesNotContain("button Store", Look());
	}

	[Fact]
	public void PalettesBoughtUnlockInTheOpenSettings()
	{
		Do("click Settings", "click Palette", "click 3");
		Assert.Equal(1, Globals.instance.currentPalette);
		Paid(OpenIABClass.all_palettes);
		Do("click 3");
		Assert.Equal(3, Globals.instance.currentPalette);
		Assert.True(Globals.instance.noADS);
		Assert.DoesNotContain("BuyPalettes", Look());
	}

	[Fact]
	public void ARestoreWithNoPurchaseClearsWhatWasBought()
	{
		// The flags are set by hand so that the restore has something to clear; pack 3 must stay
		// bought through it.
		Globals.instance.all_palettes = Globals.instance.premium_app = Globals.instance.packPurchase[5] = true;
		Do("click Settings", "click Restore");
		Assert.True(Logged("queryInventorySucceededEvent"));
		Assert.False(Globals.instance.all_palettes || Globals.instance.premium_app || Globals.instance.packPurchase[5]);
		Assert.True(Globals.instance.packPurchase[3]);
		Assert.True(LoadingScreen.instance == null);
	}
}
