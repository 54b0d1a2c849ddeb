// The start: builds the main scene, plays it, and reads commands typed one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.BuildMain(args.Length > 0 ? args[0] : Path.Combine("example", "levels"));
		Player.Frame();
		Console.Write(Commands.Look());
		string line;
		while ((line = Console.ReadLine()) != null && Commands.Run(line)) { }
	}
}

public static class Commands
{
	// Runs one command, then half a second of game time; false once the game is to quit.
	public static bool Run(string line)
	{
		string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return true;
		try
		{
			switch (w[0])
			{
				case "quit": return false;
				case "click": Click(w[1]); break;
				case "tap":
				case "drag": Drag(w.Skip(1).Select(int.Parse).ToArray()); break;
				case "key": Player.Key((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); break;
				case "wait": Player.Run(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
				case "look": Console.Write(Look()); break;
				default: Console.WriteLine("commands: click PATH, tap X Y, drag X1 Y1 X2 Y2 ..., key NAME, wait SECONDS, look, quit"); break;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
		{
			Console.WriteLine("bad command: " + line);
		}
		Player.Run(0.5f);
		return !Player.quitRequested;
	}

	// Taps the newest active button or toggle named as PATH's last part, whose ancestors hold its other parts.
	static void Click(string path)
	{
		string[] parts = path.Split('/');
		MonoBehaviour found = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().LastOrDefault(b => (b is UIButton || b is UIToggle) && b.name == parts[parts.Length - 1] && Holds(b.transform.parent, parts));
		if (found == null) Console.WriteLine("no button " + path);
		else Player.Click(found.gameObject);
	}

	static bool Holds(Transform t, string[] parts)
	{
		int i = parts.Length - 2;
		for (; i >= 0 && t != null; t = t.parent)
		{
			if (t.name == parts[i]) i--;
		}
		return i < 0;
	}

	// Board cell X,Y is the world point (2X-2, 2Y-2); a frame passes after each press, move and release.
	static void Drag(int[] cells)
	{
		if (cells.Length < 2 || cells.Length % 2 != 0) throw new FormatException();
		for (int i = 0; i < cells.Length; i += 2)
		{
			var point = new Vector2(2 * cells[i] - 2, 2 * cells[i + 1] - 2);
			if (i == 0) Player.Press(point);
			else Player.Move(point);
			Player.Frame();
		}
		Player.Release();
		Player.Frame();
	}

	// The main camera; every active window with its labels, buttons and toggles; while a level is loaded, the moves,
	// the board with its walls, the colours the edges are drawn in, and the hint's arrows.
	public static string Look()
	{
		var text = new StringBuilder();
		tk2dCamera camera = GameCamera.instance.GetComponent<tk2dCamera>();
		text.AppendLine("camera " + camera.CameraSettings.orthographicPixelsPerMeter + " pixels a meter, background " + camera.camera.backgroundColor);
		if (UIManager.instance != null)
		{
			Windows(UIManager.instance.transform, text);
		}
		FieldManager field = FieldManager.instance;
		if (field == null) return text.ToString();
		text.AppendLine("moves " + field.numOfMoves + ", best " + field.bestMoves);
		for (int y = field.maxY; y >= 1; y--)
		{
			for (int x = 1; x <= field.maxX; x++)
			{
				SquarePiece s = field.squaresArray[x, y];
				if (s == null) continue;
				text.AppendLine("  " + x + "," + y + ": " + string.Join(" ", s.colors) + (s.pool ? " pool" : "") + (s.frozen ? " locked" : "") + (s.used ? " used" : ""));
				text.AppendLine("    walls" + Walls(field, x, y));
			}
		}
		text.AppendLine("colours " + string.Join(", ", field.GetComponentsInChildren<ColorPiece>().GroupBy(c => c.colorNum).OrderBy(g => g.Key)
			.Select(g => g.Key + " " + g.First().GetComponent<SpriteRenderer>().color)));
		// ShowHint turns an arrow 0 for a route going down, 90 right, 180 up, 270 left.
		string[] ways = { "down", "right", "up", "left" };
		List<string> arrows = LinesManager.instance.transform.Cast<Transform>().Where(t => t.name.StartsWith(LinesManager.instance.arrowHint.name))
			.GroupBy(t => Mathf.RoundToInt(t.localPosition.x / 2 + 1) + "," + Mathf.RoundToInt(t.localPosition.y / 2 + 1))
			.Select(g => g.Key + " " + ways[Mathf.RoundToInt(g.First().localEulerAngles.z / 90) % 4]).ToList();
		if (arrows.Count > 0) text.AppendLine("hint " + string.Join(", ", arrows));
		return text.ToString();
	}

	// The sides of tile X,Y where a wall stands (active, grown past one half), an iron one marked.
	static string Walls(FieldManager field, int x, int y)
	{
		string[] sides = { "up", "right", "down", "left" };
		Bulk[] walls = { field.bulksArrayVertic[x, y], field.bulksArrayHoriz[x, y], field.bulksArrayVertic[x, y - 1], field.bulksArrayHoriz[x - 1, y] };
		return string.Concat(Enumerable.Range(0, 4).Where(i => walls[i].gameObject.activeSelf && walls[i].transform.localScale.x > 0.5f)
			.Select(i => " " + sides[i] + (walls[i].iron ? " (iron)" : "")));
	}

	// The active windows under parent, each with its own items, then the windows inside it.
	static void Windows(Transform parent, StringBuilder text)
	{
		var windows = new List<Transform>();
		Items(parent, text, windows);
		foreach (Transform window in windows)
		{
			text.AppendLine("[" + window.name + "]");
			Windows(window, text);
		}
	}

	static void Items(Transform parent, StringBuilder text, List<Transform> inner)
	{
		foreach (Transform t in parent)
		{
			if (!t.gameObject.activeSelf) continue;
			if (Enum.IsDefined(typeof(UIManager.Window), t.name))
			{
				inner.Add(t);
				continue;
			}
			UIToggle toggle = t.GetComponent<UIToggle>();
			UILabel label = t.GetComponent<UILabel>();
			if (toggle != null) text.AppendLine("  toggle " + t.name + (toggle.value ? " on" : " off"));
			else if (t.GetComponent<UIButton>() != null) text.AppendLine("  button " + t.name);
			UI2DSprite mark = t.GetComponent<UI2DSprite>();
			if (label != null && label.text != "" && label.color.a > 0) text.AppendLine("    " + t.name + ": " + label.text.Replace("\n", " "));
			if (mark != null && mark.enabled && mark.color.a > 0) text.AppendLine("    " + t.name + ": " + mark.color);
			Items(t, text, inner);
		}
	}
}
