using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Each test starts with an empty scene, time 0 and a fresh save folder.
public abstract class EngineTest
{
	protected EngineTest()
	{
		string dir = Path.Combine(Path.GetTempPath(), "koryu-tests", Guid.NewGuid().ToString());
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dir);
		Player.Reset();
		UnityEngine.Random.InitState(1);
	}
}
