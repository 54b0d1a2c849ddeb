// The engine's part: builds in code what Unity would load from the game's scene and prefab assets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using OnePF;
using UnityEngine;

/// <summary>
/// Both scenes are built here with shared static state. BuildMain runs first: it sets the levels
/// folder and the prefab templates, and registers LoadLevel with Player, so LoadLevel must not run
/// before it. Each build ends with Activate, which wakes what it made.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The folder that LoadLevel reads PACK-LEVEL.txt files from, set by BuildMain.
	/// </summary>
	public static string levels;
	/// <summary>
	/// An inactive parent for every template. Window falls back to it when no parent is given.
	/// </summary>
	static Transform prefabs;
	/// <summary>
	/// Parentless objects made since the last Activate, in the order they were made. Each one waits
	/// inactive until then.
	/// </summary>
	static readonly List<GameObject> roots = new List<GameObject>();
	/// <summary>
	/// Templates that LoadLevel hands to each new LinesManager and FieldManager.
	/// </summary>
	static SpriteRenderer linePrefab, dotPrefab, arrowHint;
	static Transform fieldDot, emptySquare;
	static Bulk bulkPref;

	// The main scene: managers, camera, sound, billing, sharing, and the UI root on the main screen.
	public static void BuildMain(string levelsFolder)
	{
		levels = levelsFolder;
		// Gives Player LoadLevel as its way to build a level scene from a name.
		Player.sceneLoader = LoadLevel;
		// Prefabs are kept under one inactive object, so that they neither wake nor are found.
		prefabs = new GameObject("Prefabs").transform;
		prefabs.gameObject.SetActive(false);

		// Roots wake in the order they are made, so Strings and Globals wake before the camera and
		// the rest.
		Add<Strings>("Strings", null);
		Add<Globals>("Globals", null);
		GameObject cam = Obj("Camera", null);
		cam.AddComponent<Camera>();
		cam.AddComponent<tk2dCamera>();
		cam.AddComponent<GameCamera>();
		SoundController sound = Add<SoundController>("SoundController", null);
		// Nine sources in this order, from index 0 for "1" to index 8 for "fail". They sit under
		// the inactive prefabs object.
		sound.sound = "1 2 3 4 5 6 7 win fail".Split(' ').Select(n => Add<AudioSource>(n, prefabs)).ToArray();
		// One source per musicName name, in the enum's order.
		sound.music = Enum.GetNames(typeof(SoundController.musicName)).Select(n => Add<AudioSource>(n, prefabs)).ToArray();
		GameObject iab = Obj("OpenIAB", null);
		iab.AddComponent<OpenIABEventManager>();
		// The OpenIAB stub's answers are run later by this OpenIABEventManager's Update.
		iab.AddComponent<OpenIABClass>();
		ShareIOS share = Add<ShareIOS>("ShareIOS", null);
		share.diffusion = Add<Diffusion>("Diffusion", share.transform);
		UIManager ui = Add<UIManager>("UI Root", null);
		ui.blockCollider = Obj("blockCollider", ui.transform).transform;
		// The ten windows are built as templates. MainScreenWindow gets prefabs explicitly, and
		// the others get it through Window's null fallback.
		ui.WindowTransform = new[] { MainScreenWindow(prefabs), GameScreenWindow(), PackSelectWindow(), LevelSelectWindow(), OptionsWindow(),
			WinScreenWindow(), StoreScreenWindow(), HintsIAPWindow(), PromoCodeWindow(), LoadingScreenWindow() };
		// A second MainScreen under the UI root. Unlike the template, it is live, so the main
		// screen shows when the scene wakes.
		MainScreenWindow(ui.transform);

		fieldDot = Obj("dot", prefabs).transform;
		fieldDot.gameObject.AddComponent<SpriteRenderer>();
		emptySquare = Add<SquareEmpty>("empty", prefabs).transform;
		// 2 by 2 matches the grid step: cell X sits at world 2X-2, so neighbours are two units
		// apart.
		emptySquare.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(2, 2);
		bulkPref = Add<Bulk>("bulk", prefabs);
		// Tween leaves this disabled, so a wall does not animate until something enables the
		// tween.
		Tween<TweenScale>(bulkPref.gameObject).duration = 0.3f;
		dotPrefab = Line("lineDot");
		linePrefab = Line("line");
		arrowHint = Add<SpriteRenderer>("arrow", prefabs);
		TweenScale grow = arrowHint.gameObject.AddComponent<TweenScale>();
		grow.from = new Vector3(0.5f, 0, 1);
		// Only the y scale grows, from 0 to 1, and the arrow keeps half width throughout.
		grow.to = new Vector3(0.5f, 1, 1);
		Activate();
	}

	// The level scene PACK-LEVEL, from LEVELS/PACK-LEVEL.txt; false where there is no such file.
	public static bool LoadLevel(string name)
	{
		string path = Path.Combine(levels, name + ".txt");
		if (!File.Exists(path)) return false;
		// Text after '#' is dropped, words split on spaces and tabs, and blank lines removed. For
		// example, "square 1 2 0 1 2 3 # corner" becomes [square, 1, 2, 0, 1, 2, 3], whose first
		// word is the kind.
		var lines = File.ReadAllLines(path).Select(l => l.Split('#')[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries)).Where(w => w.Length > 0).ToList();
		Func<string, IEnumerable<string[]>> all = kind => lines.Where(w => w[0] == kind);
		// A word that is not a number throws FormatException. A line too short for index i throws
		// IndexOutOfRangeException. Neither is caught here.
		Func<string[], int, int> num = (w, i) => int.Parse(w[i]);

		// Made in this order, so that Start runs for the tiles, then FieldManager, then the iron walls.
		var tiles = new Dictionary<string, SquarePiece>();
		// The key is the two words as written. A second square line for the same words replaces
		// the entry, but the first tile object is still built.
		foreach (string[] w in all("square")) tiles[w[1] + " " + w[2]] = Tile(w, num);
		// A lock must name a square listed in the file, or the lookup throws. The lock becomes a
		// child of that tile.
		foreach (string[] w in all("lock")) Add<SquareLock>("lock", tiles[w[1] + " " + w[2]].transform);

		FieldManager field = Add<FieldManager>("FieldManager", null);
		Obj("Squares", field.transform);
		Obj("Bulks", field.transform);
		Obj("Empties", field.transform);
		field.bulkPref = bulkPref;
		field.emptySquare = emptySquare;
		field.dotPrefab = fieldDot;
		// With several best lines, the last one wins.
		foreach (string[] w in all("best")) field.bestMoves = num(w, 1);

		LinesManager linesManager = Add<LinesManager>("LinesManager", null);
		linesManager.dotPrefab = dotPrefab;
		linesManager.linePrefab = linePrefab;
		linesManager.arrowHint = arrowHint;

		HintsManager hints = Add<HintsManager>("HintsManager", null);
		foreach (string[] w in all("hint"))
		{
			// Words after "hint" are read in X Y pairs, and a lone trailing word is skipped. For
			// example, "hint 1 1 2 1 2 2" gives three points and step 3. HintsManager is still
			// inactive here, so its Awake sees step 3 and does not record. A hint line with no
			// pairs leaves step 0.
			hints.hintArray = Enumerable.Range(0, (w.Length - 1) / 2).Select(i => new Vector2(num(w, 2 * i + 1), num(w, 2 * i + 2))).ToArray();
			hints.step = hints.hintArray.Length;
		}

		foreach (string[] w in all("iron"))
		{
			Bulk iron = Add<Bulk>("iron", null);
			iron.iron = true;
			Tween<TweenScale>(iron.gameObject).duration = 0.3f;
			int x = num(w, 1), y = num(w, 2);
			// Any word other than "v" gives a horizontal wall.
			bool vertical = w[3] == "v";
			// Tile X,Y is centred at (2X-2, 2Y-2). For example, "iron 2 3 v" lands at (2, 5), one
			// unit above that tile's centre and turned 90 degrees. "iron 2 3 h" lands at (3, 4),
			// one unit to its right.
			iron.transform.localPosition = vertical ? new Vector3(2 * x - 2, 2 * y - 1, 0) : new Vector3(2 * x - 1, 2 * y - 2, 0);
			iron.transform.localEulerAngles = new Vector3(0, 0, vertical ? 90 : 0);
		}

		foreach (string[] w in all("camera"))
		{
			GameObject cam = Obj("LevelCamera", null);
			cam.AddComponent<Camera>();
			// The pixels per meter come from the line's second word.
			cam.AddComponent<tk2dCamera>().CameraSettings.orthographicPixelsPerMeter = num(w, 1);
			cam.AddComponent<GameCamera>();
		}
		// The order of waking is tiles with their locks and edges, FieldManager, LinesManager,
		// HintsManager, iron walls, then cameras.
		Activate();
		return true;
	}

	// square X Y UP RIGHT DOWN LEFT [DEGREES] [pool]
	static SquarePiece Tile(string[] w, Func<string[], int, int> num)
	{
		int x = num(w, 1), y = num(w, 2);
		SquarePiece square = Add<SquarePiece>("square " + x + " " + y, null);
		square.transform.localPosition = new Vector3(2 * x - 2, 2 * y - 2, 0);
		// The eighth word is the rotation unless it is "pool". So "square 1 1 0 1 2 3 90 pool"
		// turns the tile 90 degrees, while "square 1 1 0 1 2 3 pool" leaves it at 0.
		square.transform.localEulerAngles = new Vector3(0, 0, w.Length > 7 && w[7] != "pool" ? num(w, 7) : 0);
		// "pool" may stand anywhere on the line.
		square.pool = w.Contains("pool");
		for (int i = 0; i < 4; i++)
		{
			// Words 3 to 6 give colours 0 to 3 in the order up, right, down, left. Each colour is
			// copied to an edge child holding a ColorPiece and a SpriteRenderer.
			square.colors[i] = num(w, 3 + i);
			ColorPiece edge = Add<ColorPiece>("edge" + i, square.transform);
			edge.colorNum = square.colors[i];
			edge.gameObject.AddComponent<SpriteRenderer>();
		}
		Tween<TweenRotation>(square.gameObject).duration = 0.3f;
		// This tween keeps the default duration of one second and, like the rotation tween, starts
		// disabled.
		Tween<TweenScale>(square.gameObject);
		square.gameObject.AddComponent<Rigidbody2D>();
		square.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(2, 2);
		return square;
	}

	// A new object under parent; a scene's roots start inactive and wake, in order, once wired (Activate).
	static GameObject Obj(string name, Transform parent)
	{
		GameObject go = new GameObject(name);
		if (parent == null)
		{
			// Unity runs Awake only once an object is active. Starting inactive lets every field
			// set after AddComponent be in place when Awake runs at Activate.
			go.SetActive(false);
			roots.Add(go);
		}
		else
		{
			// Children stay out of roots and wake with their parent. Under prefabs they never
			// wake.
			go.transform.parent = parent;
			go.transform.localPosition = Vector3.zero;
		}
		return go;
	}

	static T Add<T>(string name, Transform parent) where T : Component, new()
	{
		return Obj(name, parent).AddComponent<T>();
	}

	static void Activate()
	{
		// The list is copied and cleared before anything wakes. An Obj call made while these wake
		// goes into the next batch, not this loop.
		GameObject[] made = roots.ToArray();
		roots.Clear();
		foreach (GameObject root in made) root.SetActive(true);
	}

	static T Tween<T>(GameObject go) where T : UITweener, new()
	{
		T tween = go.AddComponent<T>();
		// Disabled, so the tween does not play when its object wakes. An enabled UITweener plays
		// from its delay on each Update.
		tween.enabled = false;
		return tween;
	}

	// A line piece or dot: grows in from nothing, and TweenScaleManager shrinks it away.
	static SpriteRenderer Line(string name)
	{
		SpriteRenderer sprite = Add<SpriteRenderer>(name, prefabs);
		TweenScale tween = sprite.gameObject.AddComponent<TweenScale>();
		// Going from zero to the default Vector3.one, and left enabled, so each copy grows in as
		// soon as it wakes.
		tween.from = Vector3.zero;
		sprite.gameObject.AddComponent<TweenScaleManager>().tw = tween;
		return sprite;
	}

	static T Window<T>(UIManager.Window window, Transform parent) where T : MonoBehaviour, new()
	{
		// The object is named after the window. Program's Items recognises windows by checking the
		// name against UIManager.Window.
		return Add<T>(window.ToString(), parent ?? prefabs);
	}

	static UILabel Label(string name, Transform parent, string text = "")
	{
		UILabel label = Add<UILabel>(name, parent);
		label.text = text;
		return label;
	}

	// A button whose onClick runs target's method; its label, where given, is a child named label.
	static UIButton Button(string name, Transform parent, MonoBehaviour target, string method)
	{
		UIButton button = Add<UIButton>(name, parent);
		// The UISprite is the UIWidget that UIButton.UpdateColor looks for.
		button.gameObject.AddComponent<UISprite>();
		// The method is looked up by name only when the button is clicked, through
		// EventDelegate.Execute.
		button.onClick.Add(new EventDelegate(target, method));
		return button;
	}

	static UILabel LabelledButton(string name, Transform parent, MonoBehaviour target, string method)
	{
		// Returns the label, not the button.
		return Label("label", Button(name, parent, target, method).transform);
	}

	static UIToggle Toggle(string name, Transform parent, int group, MonoBehaviour target, string method, bool on = false)
	{
		UIToggle toggle = Add<UIToggle>(name, parent);
		toggle.group = group;
		// The value is set before onChange gets its delegate, so the starting value runs nothing.
		// Group 0 means the toggle belongs to no group.
		toggle.value = on;
		if (method != null) toggle.onChange.Add(new EventDelegate(target, method));
		return toggle;
	}

	// The native share sheet's button, and the social networks' buttons.
	static void ShareButtons(Transform native, Transform networks, MonoBehaviour target)
	{
		Button("Share", native, target, "ShareButtonClicked");
		Button("FB", networks, target, "FBButtonClicked");
		Button("VK", networks, target, "VKButtonClicked");
		Button("TW", networks, target, "TWButtonClicked");
	}

	static Transform MainScreenWindow(Transform parent)
	{
		MainScreen s = Window<MainScreen>(UIManager.Window.MainScreen, parent);
		s.playLabel = LabelledButton("Play", s.transform, s, "PlayButtonClicked");
		s.settingsLabel = LabelledButton("Settings", s.transform, s, "SettingsClicked");
		Button("Leaderboards", s.transform, s, "ShowLeaderboards");
		return s.transform;
	}

	static Transform PackSelectWindow()
	{
		PackSelect s = Window<PackSelect>(UIManager.Window.PackSelect, null);
		Transform t = s.transform;
		s.headerName = Label("header", t);
		s.scoresLable = Label("scores", t);
		s.scrlview = Add<UIScrollView>("scrlview", t);
		Transform grid = Add<UIGrid>("grid", s.scrlview.transform).transform;
		// Five pack buttons named 1 to 5, with colours from (0.2, 0.85, 0.5) at i = 1 to (1, 0.25,
		// 0.5) at i = 5. Only each pack's name label is kept in packLabels.
		s.packLabels = new UILabel[5];
		for (int i = 1; i <= 5; i++)
		{
			UIButton pack = Button(i.ToString(), grid, s, "PackButtonClicked");
			pack.defaultColor = new Color(0.2f * i, 1 - 0.15f * i, 0.5f);
			s.packLabels[i - 1] = Label("name", pack.transform);
			Label("nums", pack.transform);
			Label("gold", pack.transform);
		}
		s.storeButton = LabelledButton("Store", t, s, "StoreButtonClicked");
		s.leadsButton = LabelledButton("Leaderboards", t, s, "ShowLeaderboards");
		s.iosShare = Obj("iosShare", t).transform;
		s.androidShare = Obj("androidShare", t).transform;
		ShareButtons(s.iosShare, s.androidShare, s);
		// This label is a sibling of the FB, VK and TW buttons under androidShare.
		s.shareButton = Label("label", s.androidShare);
		Button("Settings", t, s, "SettingsClicked");
		Button("Back", t, s, "BackButtonClicked");
		return t;
	}

	static Transform LevelSelectWindow()
	{
		LevelSelect s = Window<LevelSelect>(UIManager.Window.LevelSelect, null);
		s.headerName = Label("header", s.transform);
		// Only the button for level 1 is built. Its UISprite is kept, with a label and a mark
		// under it.
		s.firstButton = Button("1", s.transform, s, "LevelButtonClicked").GetComponent<UISprite>();
		Label("label", s.firstButton.transform);
		Add<UI2DSprite>("mark", s.firstButton.transform);
		Button("Settings", s.transform, s, "SettingsClicked");
		Button("Back", s.transform, s, "BackButtonClicked");
		return s.transform;
	}

	static Transform GameScreenWindow()
	{
		GameScreen s = Window<GameScreen>(UIManager.Window.GameScreen, null);
		Transform t = s.transform;
		s.level = Label("level", t);
		s.moves = Label("moves", t);
		s.hintCount = Label("hintCount", t);
		s.restart = Button("Restart", t, s, "ReloadScreen");
		s.undo = Button("Undo", t, s, "UndoMove");
		s.hint = Button("Hint", t, s, "ShowHint");
		// Position tweens for the three buttons, all starting disabled.
		foreach (UIButton b in new[] { s.restart, s.undo, s.hint }) Tween<TweenPosition>(b.gameObject);
		// Once enabled, the hint button turns from 0 to 360 degrees.
		Tween<TweenRotation>(s.hint.gameObject).to = new Vector3(0, 0, 360);
		Button("Settings", t, s, "SettingsClicked");
		Button("Back", t, s, "BackButtonClicked");
		s.tutorials = new[] { 1, 3, 4, 5, 6 }.Select(type => Tutorial(type, prefabs)).ToArray();
		// tutorials[1] is type 3, so the type 2 pointer becomes a child of tutorial3. It has a
		// SpriteRenderer and no UILabel.
		GameObject pointer = Tutorial(2, s.tutorials[1]).gameObject;
		pointer.AddComponent<SpriteRenderer>();
		Tween<TweenPosition>(pointer);
		Tween<TweenScale>(pointer);
		return t;
	}

	// A tutorial's text, or for type 2 the pointer sprite.
	static Transform Tutorial(int type, Transform parent)
	{
		Tutorials tutorial = Add<Tutorials>("tutorial" + type, parent);
		tutorial.type = type;
		if (type != 2) tutorial.gameObject.AddComponent<UILabel>();
		return tutorial.transform;
	}

	static Transform OptionsWindow()
	{
		SettingScreen s = Window<SettingScreen>(UIManager.Window.Options, null);
		Transform t = s.transform;
		s.headerName = Label("header", t);
		// General starts on. Palette shares group 1, so turning Palette on turns General off, and
		// that runs GeneralToggleChanged even though Palette has no delegate of its own.
		s.generalToggle = Toggle("General", t, 1, s, "GeneralToggleChanged", true);
		s.generalViewName = Label("label", s.generalToggle.transform);
		s.paletteToggle = Toggle("Palette", t, 1, s, null);
		s.paletteViewName = Label("label", s.paletteToggle.transform);

		s.generalView = Obj("generalView", t);
		Transform g = s.generalView.transform;
		// Dark and Light share group 2 and both start off.
		s.darkToggle = Toggle("Dark", g, 2, s, "BackgroundToggleChanged");
		s.darkBackName = Label("label", s.darkToggle.transform);
		s.lightToggle = Toggle("Light", g, 2, s, "BackgroundToggleChanged");
		s.lightBackName = Label("label", s.lightToggle.transform);
		// Sound is in group 0, so each click flips it.
		s.soundToggle = Toggle("Sound", g, 0, s, "SoundToggleChanged");
		s.soundName = Label("label", s.soundToggle.transform);
		s.onLabel = Label("on", s.soundToggle.transform);
		s.offLabel = Label("off", s.soundToggle.transform);
		s.restoreName = LabelledButton("Restore", g, s, "RestoreClicked");
		s.rateName = LabelledButton("RateApp", g, s, "RateAppClicked");
		s.promoName = LabelledButton("Promo", g, s, "PromoCodeClicked");

		s.paletteView = Obj("paletteView", t);
		// Hidden at start, matching General being on and generalView active.
		s.paletteView.SetActive(false);
		Transform p = s.paletteView.transform;
		s.paletteScrollView = Add<UIScrollView>("paletteScrollView", p);
		s.paletteScrollBar = Add<UIScrollBar>("paletteScrollBar", p);
		s.palettesPurchaseLable = LabelledButton("BuyPalettes", p, s, "PurchasePalettes");
		// One palette item in group 3. It carries its own UILabel, four colour sprites under
		// Colors, and a lock mark.
		s.paletteItem = Toggle("1", s.paletteScrollView.transform, 3, s, "PaletteToggleChanged");
		s.paletteItem.gameObject.AddComponent<UILabel>();
		Transform colors = Obj("Colors", s.paletteItem.transform).transform;
		for (int i = 1; i <= 4; i++) Add<UISprite>(i.ToString(), colors);
		Add<UI2DSprite>("lock", s.paletteItem.transform);
		Button("Back", t, s, "BackButtonClicked");
		return t;
	}

	static Transform WinScreenWindow()
	{
		WinScreen s = Window<WinScreen>(UIManager.Window.WinScreen, null);
		Transform t = s.transform;
		s.congatTextGold = Label("congratGold", t);
		s.congratText = Label("congrat", t);
		s.scoresLabel = Label("scores", t);
		s.goldRing = Add<UI2DSprite>("goldRing", t);
		s.rateapp = Obj("rateapp", t).transform;
		s.rateAppText = Label("text", s.rateapp);
		Button("Rate", s.rateapp, s, "RateButtonClicked");
		Button("DontRate", s.rateapp, s, "DontRateClicked");
		s.iosShare = Obj("iosShare", t).transform;
		s.androidShare = Obj("androidShare", t).transform;
		ShareButtons(s.iosShare, s.androidShare, s);
		Button("Next", t, s, "NextLevelButton");
		Button("Replay", t, s, "ReplayLevelButton");
		return t;
	}

	// Buttons 5, 15 and 25, each holding its label, whose text starts as its number.
	static UILabel[] HintButtons(Transform parent, MonoBehaviour target)
	{
		// The labels come back in the order 5, 15, 25, matching the buttons.
		return new[] { "5", "15", "25" }.Select(n => Label("label", Button(n, parent, target, "HintIAPButtonClicked").transform, n)).ToArray();
	}

	static Transform StoreScreenWindow()
	{
		StoreScreen s = Window<StoreScreen>(UIManager.Window.StoreScreen, null);
		Transform t = s.transform;
		s.headerName = Label("header", t);
		s.adRemoveText = Label("adRemove", t);
		s.premiumDescrip = Label("premiumDescription", t);
		s.hintsHeaderText = Label("hintsHeader", t);
		s.palletesButton = LabelledButton("Palettes", t, s, "PaletteButtonClicked");
		s.premiumButton = LabelledButton("Premium", t, s, "PremiumButtonClicked");
		s.scrlview = Add<UIScrollView>("scrlview", t);
		Transform grid = Add<UIGrid>("grid", s.scrlview.transform).transform;
		// Only packs 4 and 5. The array holds each pack's name label, made last of its three
		// labels.
		s.packLabels = new[] { "4", "5" }.Select(n =>
		{
			Transform pack = Button(n, grid, s, "PackButtonClicked").transform;
			Label("nums", pack);
			Label("description", pack);
			return Label("name", pack);
		}).ToArray();
		s.hintsText = HintButtons(t, s);
		Button("Settings", t, s, "SettingsClicked");
		Button("Back", t, s, "BackButtonClicked");
		return t;
	}

	static Transform HintsIAPWindow()
	{
		HintsIAPScreen s = Window<HintsIAPScreen>(UIManager.Window.HintsIAP, null);
		Transform t = s.transform;
		s.hintsText = HintButtons(t, s);
		s.bestDealText = Label("bestDeal", t);
		s.shareText = Label("shareText", t);
		s.shareButtons = Obj("shareButtons", t).transform;
		// Both share parents are the same object, so all four share buttons sit together.
		ShareButtons(s.shareButtons, s.shareButtons, s);
		Button("Back", t, s, "BackButtonClicked");
		return t;
	}

	static Transform PromoCodeWindow()
	{
		PromoCodeScreen s = Window<PromoCodeScreen>(UIManager.Window.PromoCode, null);
		// All ten buttons call NumberClicked. While it runs, the stub's UIButton.current is the
		// button that was pressed.
		for (int i = 0; i <= 9; i++) Button(i.ToString(), s.transform, s, "NumberClicked");
		Button("Back", s.transform, s, "BackButtonClicked");
		return s.transform;
	}

	static Transform LoadingScreenWindow()
	{
		LoadingScreen s = Window<LoadingScreen>(UIManager.Window.LoadingScreen, null);
		s.icon = Obj("icon", s.transform).transform;
		return s.transform;
	}
}
