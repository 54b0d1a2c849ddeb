/*
 * Holds the game's progress, purchases, settings and colours on one static instance that other
 * code reaches through Globals.instance. Awake fills six palettes, loads the saved values, copies
 * the chosen palette into the tile colours and starts loading an interstitial ad. Start then sets
 * the wall and background colours and pushes every colour to the camera and any loaded level. The
 * share methods open web share pages with percent-encoded text, and the leaderboard calls go
 * through Unity's Social API.
 */
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// The game's state and settings, held by the main scene. SaveGame writes progress and settings to
/// PlayerPrefs and Awake reads them back, so they survive a restart.
/// </summary>
public class Globals : MonoBehaviour {

	public static Globals instance;

	const int numOfPacks = 5;
	// A placeholder count: the levels themselves are scenes named PACK-LEVEL.
	const int levelsInPack = 25;
	const string leaderboardID = "LEADERBOARD_ID";

	public int currentPack = 1;
	public int currentLevel = 1;
	public Color currentPackColor;

	/// <summary>
	/// [pack, 0] holds the number of levels of the pack; [pack, level] is 0 not solved, 1 solved,
	/// 2 solved with gold.
	/// </summary>
	public int[,] levelsArray = new int[numOfPacks + 1, levelsInPack + 1];
	/// <summary>
	/// Indexed by pack number 1 to numOfPacks; slot 0 is never read or written.
	/// </summary>
	public bool[] packPurchase = new bool[numOfPacks + 1];

	public bool premium_app;
	public bool all_palettes;
	public bool noADS;
	public bool palleteNavigate;
	public bool hintShareUsed;
	public bool promo1Used;
	public bool appRated;
	public bool snd = true;

	public int numOfHints = 3;
	public int currentScores = 0;
	public int adsPassed = 1;

	/// <summary>
	/// [0] walls and edges that join nothing, [1] the background, [2] to [5] the tile colours.
	/// </summary>
	public Color[] colors = new Color[6];
	public int numOfPalette = 6;
	// [palette + 1, 1..4]: the four tile colours of each palette.
	public Color[,] paletteArray = new Color[8, 5];
	public int currentPalette = 1;
	public int currentBackground = 0;

	public InterstitialAd interstitial;

	void Awake()
	{
		instance = this;

		// Palette p goes to row p + 1, so palette 6 fills row 7, the last of paletteArray's 8
		// rows.
		SetPalette(1, new Color(0.91f, 0.3f, 0.24f), new Color(0.2f, 0.6f, 0.86f), new Color(0.18f, 0.8f, 0.44f), new Color(0.95f, 0.77f, 0.06f));
		SetPalette(2, new Color(0.56f, 0.27f, 0.68f), new Color(0.1f, 0.74f, 0.61f), new Color(0.9f, 0.49f, 0.13f), new Color(0.93f, 0.35f, 0.53f));
		SetPalette(3, new Color(0f, 0.53f, 0.32f), new Color(0.99f, 0.82f, 0.09f), new Color(0.81f, 0.07f, 0.15f), new Color(0.55f, 0.38f, 0.25f));
		SetPalette(4, new Color(0f, 0.41f, 0.58f), new Color(0.47f, 0.78f, 0.86f), new Color(0.93f, 0.87f, 0.69f), new Color(0.86f, 0.55f, 0.35f));
		SetPalette(5, new Color(0.98f, 0.33f, 0.51f), new Color(0.33f, 0.84f, 0.82f), new Color(0.99f, 0.69f, 0.26f), new Color(0.49f, 0.36f, 0.86f));
		SetPalette(6, new Color(0.2f, 0.2f, 0.2f), new Color(0.4f, 0.4f, 0.4f), new Color(0.6f, 0.6f, 0.6f), new Color(0.8f, 0.8f, 0.8f));

		LoadGame();

		// Runs after LoadGame so the saved palette is used: with currentPalette 2, paletteArray[3,
		// 1..4] becomes colors[2..5].
		for(int i = 1; i <= 4; i++)
		{
			colors[i + 1] = paletteArray[currentPalette + 1, i];
		}

		interstitial = new InterstitialAd(Strings.interAdID);
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	void Start()
	{
		// Runs in Start, after the scene's objects have run Awake, because UpdateColors reaches
		// the GameCamera, FieldManager and LinesManager instances.
		UpdateColors();
	}

	void SetPalette(int palette, Color c1, Color c2, Color c3, Color c4)
	{
		paletteArray[palette + 1, 1] = c1;
		paletteArray[palette + 1, 2] = c2;
		paletteArray[palette + 1, 3] = c3;
		paletteArray[palette + 1, 4] = c4;
	}

	void LoadGame()
	{
		for(int pack = 1; pack <= numOfPacks; pack++)
		{
			// The level count comes from the constant, not from the save.
			levelsArray[pack, 0] = levelsInPack;
			for(int level = 1; level <= levelsInPack; level++)
			{
				// Pack 2, level 7 is read from the key "level2-7"; a key never written gives 0,
				// unsolved.
				levelsArray[pack, level] = PlayerPrefs.GetInt("level" + pack + "-" + level, 0);
			}
			// Packs 1 to 3 are free; 4 and 5 only once bought.
			packPurchase[pack] = GetBool("pack" + pack, pack <= 3);
		}
		currentScores = PlayerPrefs.GetInt("scores", 0);
		// On a first run the player starts with 3 hints, the same as the field's initial value.
		numOfHints = PlayerPrefs.GetInt("hints", 3);
		all_palettes = GetBool("all_palettes", false);
		premium_app = GetBool("premium_app", false);
		noADS = GetBool("noADS", false);
		hintShareUsed = GetBool("hintShareUsed", false);
		promo1Used = GetBool("promo1Used", false);
		appRated = GetBool("appRated", false);
		snd = GetBool("snd", true);
		// With nothing saved, palette 1 and background 0 are used.
		currentPalette = PlayerPrefs.GetInt("palette", 1);
		currentBackground = PlayerPrefs.GetInt("background", 0);
	}

	public void SaveGame()
	{
		for(int pack = 1; pack <= numOfPacks; pack++)
		{
			for(int level = 1; level <= levelsInPack; level++)
			{
				PlayerPrefs.SetInt("level" + pack + "-" + level, levelsArray[pack, level]);
			}
			SetBool("pack" + pack, packPurchase[pack]);
		}
		PlayerPrefs.SetInt("scores", currentScores);
		PlayerPrefs.SetInt("hints", numOfHints);
		SetBool("all_palettes", all_palettes);
		SetBool("premium_app", premium_app);
		SetBool("noADS", noADS);
		SetBool("hintShareUsed", hintShareUsed);
		SetBool("promo1Used", promo1Used);
		SetBool("appRated", appRated);
		SetBool("snd", snd);
		PlayerPrefs.SetInt("palette", currentPalette);
		PlayerPrefs.SetInt("background", currentBackground);
		// Without this flush, the values set above can be lost if the app is closed before Unity
		// writes them on its own.
		PlayerPrefs.Save();
	}

	static bool GetBool(string key, bool defaultValue)
	{
		// A stored value other than 1, such as 2, reads as false.
		return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
	}

	static void SetBool(string key, bool value)
	{
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}

	/// <summary>
	/// Sets the wall and background colours for the current background, then recolours the camera and,
	/// while a level is loaded, its tiles and lines.
	/// </summary>
	public void UpdateColors()
	{
		// Background 0 gives light grey walls on a near-black background; any other value gives
		// dark grey walls on near-white.
		if(currentBackground == 0)
		{
			colors[0] = new Color(0.85f, 0.85f, 0.85f);
			colors[1] = new Color(0.13f, 0.13f, 0.15f);
		}
		else
		{
			colors[0] = new Color(0.3f, 0.3f, 0.3f);
			colors[1] = new Color(0.96f, 0.96f, 0.96f);
		}
		GameCamera.instance.UpdateColor();
		// These managers may be absent, as they are in the menus, so only the camera is recoloured
		// then.
		if(FieldManager.instance != null)
		{
			FieldManager.instance.UpdateColors();
		}
		if(LinesManager.instance != null)
		{
			LinesManager.instance.UpdateColors();
		}
	}

	public void SetLayerRecursively(GameObject obj, int layer)
	{
		obj.layer = layer;
		// Walks the whole hierarchy depth first, so every descendant gets the layer, not only
		// direct children.
		foreach(Transform child in obj.transform)
		{
			SetLayerRecursively(child.gameObject, layer);
		}
	}

	public void ShareFacebook()
	{
		// EscapeDataString keeps spaces, & and = in the message from breaking the query string.
		Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=" + Escape(Strings.shareAndroidURL) + "&quote=" + Escape(Strings.shareMessage));
	}

	public void VKShare()
	{
		Application.OpenURL("https://vk.com/share.php?url=" + Escape(Strings.shareAndroidURL) + "&title=" + Escape(Strings.shareMessage) + "&image=" + Escape(Strings.shareImageURL));
	}

	public void ShareTW()
	{
		Application.OpenURL("https://twitter.com/intent/tweet?text=" + Escape(Strings.shareMessage) + "&url=" + Escape(Strings.shareAndroidURL));
	}

	static string Escape(string text)
	{
		return System.Uri.EscapeDataString(text);
	}

	public void ShowLeads()
	{
		Social.ShowLeaderboardUI();
	}

	public void ReportScore(int score)
	{
		// The callback ignores whether the report succeeded, so a failed report goes unnoticed.
		Social.ReportScore(score, leaderboardID, success => {});
	}
}
