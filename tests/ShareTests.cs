/*
 * Checks the share buttons. The pack screen's buttons open share pages carrying the escaped
 * message and link, and sharing from the hints window grants two hints once and then removes the
 * free-hints offer.
 */
using System;
using Xunit;

public class ShareTests : Play
{
	[Fact]
	public void TheShareButtonsOpenTheirPagesWithTheMessage()
	{
		// Both texts are percent-escaped with Uri.EscapeDataString because the expected page
		// addresses embed them in that form.
		string message = Uri.EscapeDataString(Strings.shareMessage), link = Uri.EscapeDataString(Strings.shareAndroidURL);
		Do("click Play", "click PackSelect/FB", "click PackSelect/VK", "click PackSelect/TW");
		Assert.True(Logged("open URL: https://www.facebook.com/sharer/sharer.php?u=" + link + "&quote=" + message));
		Assert.True(Logged("open URL: https://vk.com/share.php?url=" + link + "&title=" + message + "&image=" + Uri.EscapeDataString(Strings.shareImageURL)));
		Assert.True(Logged("open URL: https://twitter.com/intent/tweet?text=" + message + "&url=" + link));
		Assert.DoesNotContain("Share", Look());
	}

	[Fact]
	public void SharingFromTheHintsWindowGivesTwoHintsOnce()
	{
		Do("click Play", "click PackSelect/1", "click LevelSelect/1");
		Globals.instance.numOfHints = 0;
		Do("click Hint", "click HintsIAP/Share");
		Assert.True(Logged("share sheet: " + Strings.shareMessage + " | " + Strings.shareIOSURL + " | file://"));
		// The grant of two hints is checked after a one-second wait.
		Do("click HintsIAP/TW", "wait 1");
		Assert.Equal(2, Globals.instance.numOfHints);
		Assert.DoesNotContain("button TW", Look());
		// Hints are zeroed again so that Hint reopens the purchase window, which must no longer
		// offer the share buttons or free hints.
		Globals.instance.numOfHints = 0;
		Do("click HintsIAP/Back", "click Hint");
		Assert.Contains("[HintsIAP]", Look());
		Assert.DoesNotContain("button TW", Look());
		Assert.DoesNotContain("FREE HINTS", Look());
	}
}
