/*
 * Types fifteen digits on the promo code screen and checks that no hint, pack or promo flag is
 * granted and that input stops at thirteen digits.
 */
using System.Reflection;
using Xunit;

public class PromoTests : Play
{
	[Fact]
	public void DigitsThatAreNoCodeGrantNothingAndInputStopsPastThirteen()
	{
		Do("click Settings", "click Promo");
		// i % 10 cycles the digits, so the 15 clicks press 0-9 then 0-4, and only 0123456789012 is
		// kept.
		for (int i = 0; i < 15; i++) Do("click PromoCode/" + i % 10);
		Assert.Contains("[PromoCode]", Look());
		Assert.Equal(3, Globals.instance.numOfHints);
		Assert.False(Globals.instance.packPurchase[4] || Globals.instance.promo1Used);
		PromoCodeScreen screen = UnityEngine.Object.FindObjectsOfType<PromoCodeScreen>()[0];
		// The typed code is read from the private promoS field by reflection.
		string typed = (string)typeof(PromoCodeScreen).GetField("promoS", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(screen);
		Assert.Equal("0123456789012", typed);
		Do("click PromoCode/Back");
		Assert.DoesNotContain("[PromoCode]", Look());
	}
}
