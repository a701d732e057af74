/*
 * Gives every test a clean start: a new save folder, a reset Player and a fixed random seed; scene
 * tests also get a freshly built scene, cleared statics that would outlive it, and helpers that
 * feed text commands and capture what they print.
 */
using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Each test starts with an empty scene, time 0 and a fresh save folder.
public abstract class EngineTest
{
	protected EngineTest()
	{
		// persistentDataPath reads this variable on every access and creates the folder, so
		// PlayerPrefs.txt lands in a folder of its own.
		string dir = Path.Combine(Path.GetTempPath(), "koryu-tests", Guid.NewGuid().ToString());
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dir);
		Player.Reset();
		// Seed 1 makes anything drawn from UnityEngine.Random repeat from run to run.
		UnityEngine.Random.InitState(1);
	}
}

// The example's scene, its commands and what the scripts print.
public abstract class SceneTest : EngineTest
{
	protected DataSys data;
	protected MainSys main;

	protected void Start(bool screensaver = false)
	{
		// Reset runs again because one test may call Start twice, as a second session or a second
		// screen-saver run.
		Player.Reset();
		MainSys.gameTime = 0;
		MainSys.getObj = null;
		MainSys.ballTapFlg = false;
		MessageSystem.msgCnt = 0;
		MessageSystem.iventWait = false;
		TapBall.CollisionSoundEnabled = false;
		Rolling.x = 0;
		Scene.Build(screensaver);
		Player.Frame();
		data = MainSys.data;
		main = GameObject.Find("GameController").GetComponent<MainSys>();
	}

	protected static string Do(params string[] commands)
	{
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		// Whatever the commands print is returned instead of shown.
		Console.SetOut(output);
		foreach (string c in commands) Scene.Command(c);
		Console.SetOut(console);
		return output.ToString();
	}

	protected static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	protected static T Get<T>(string name) where T : Component
	{
		return Find(name).GetComponent<T>();
	}

	protected static string State(string name)
	{
		return Get<Animator>(name).state;
	}
}
