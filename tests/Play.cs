using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A fresh start of the game for each test, on an empty save; an exception or error the game logs fails the test.
public abstract class Play : IDisposable
{
	protected readonly List<string> log = new List<string>();
	readonly List<string> exceptions = new List<string>();
	readonly string save = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid());

	protected Play()
	{
		Player.Reset();
		Application.persistentDataPath = save;
		Directory.CreateDirectory(Levels);
		foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "levels"))) File.Copy(file, Path.Combine(Levels, Path.GetFileName(file)));
		Application.logMessageReceived += Listen;
		Start();
	}

	void Listen(string message, string stackTrace, LogType type)
	{
		log.Add(message);
		if (type == LogType.Exception || type == LogType.Error) exceptions.Add(message);
	}

	// Starts the game anew on the same save, as a user would after quitting.
	protected void Start()
	{
		Player.Reset();
		Scenes.BuildMain(Levels);
		Player.Frame();
	}

	string Levels { get { return Path.Combine(save, "levels"); } }

	// A level scene of the test's own, or a copy of a shipped one.
	protected void Level(string name, params string[] lines)
	{
		File.WriteAllLines(Path.Combine(Levels, name + ".txt"), lines);
	}

	protected void Level(string name, string copyOf)
	{
		File.Copy(Path.Combine(Levels, copyOf + ".txt"), Path.Combine(Levels, name + ".txt"));
	}

	protected void Do(params string[] commands)
	{
		foreach (string command in commands) Commands.Run(command);
	}

	// What `look` prints below its camera line, so that the top window comes first.
	protected string Look()
	{
		string look = Commands.Look();
		return look.Substring(look.IndexOf('\n') + 1);
	}

	protected bool Logged(string text) { return log.Any(l => l.Contains(text)); }

	// Plays level 1 of pack 1 to a win in one move.
	protected void WinFirstLevel()
	{
		Do("click Play", "click PackSelect/1", "click LevelSelect/1", "tap 2 1", "drag 1 1 2 1 3 1");
	}

	public void Dispose()
	{
		Application.logMessageReceived -= Listen;
		Player.Reset();
		if (Directory.Exists(save)) Directory.Delete(save, true);
		Assert.Empty(exceptions);
	}
}
