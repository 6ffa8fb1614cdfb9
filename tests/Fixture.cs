using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a new host with the example's scenes and empty PlayerPrefs kept in a file of its own.
public abstract class HostTest : IDisposable
{
	protected HostTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), "game-tests-prefs-" + Environment.ProcessId + ".txt"));
		Host.Reset();
		PlayerPrefs.DeleteAll();
		Scenes.Register();
	}

	public void Dispose()
	{
		Host.Reset();
	}

	// loads a scene as the example's load command does
	protected static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Host.Frame();
	}

	// a command of the example, as a player types it
	protected static void Do(string command)
	{
		Program.Run(command.Split(' '));
	}

	protected static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	// the first object of that name, active or not
	protected static GameObject Go(string name)
	{
		return Host.AllObjects().First(o => o.name == name);
	}

	protected static bool Shown(string name)
	{
		return Host.AllObjects().Any(o => o.name == name && o.activeInHierarchy);
	}

	// what the game printed (ads, analytics, links) while act ran
	protected static string Out(Action act)
	{
		TextWriter console = Console.Out;
		StringWriter w = new StringWriter();
		Console.SetOut(w);
		try {
			act();
		} finally {
			Console.SetOut(console);
		}
		return w.ToString();
	}
}
