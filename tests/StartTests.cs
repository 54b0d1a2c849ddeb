/*
 * Checks the first screen after start, and that its labels follow the UI culture.
 */
using System.Globalization;
using Xunit;

public class StartTests : Play
{
	[Fact]
	public void OpensOnTheMainScreen()
	{
		string look = Look();
		Assert.StartsWith("[MainScreen]", look);
		Assert.Contains("label: PLAY", look);
		Assert.Contains("label: SETTINGS", look);
	}

	[Fact]
	public void SpeaksRussianUnderARussianCulture()
	{
		CultureInfo before = CultureInfo.CurrentUICulture;
		CultureInfo.CurrentUICulture = new CultureInfo("ru-RU");
		try
		{
			// Start rebuilds the scenes so the labels are chosen under ru-RU, and the finally
			// block restores the culture for later tests.
			Start();
			Assert.Contains("label: ИГРАТЬ", Look());
		}
		finally
		{
			CultureInfo.CurrentUICulture = before;
		}
	}
}
