using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in's world is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the example's scenes on the stand-in, runs frames with keys held, and keeps what the
/// stand-in prints (scene loads, clips) in Log.
/// </summary>
internal static class Game
{
	public static StringWriter Log;

	public static string Scene => SceneManager.GetActiveScene().name;

	public static void Load(string scene)
	{
		GameScenes.Register();
		Console.SetOut(Log = new StringWriter());
		Host.Reset(scene);
	}

	public static void Run(int frames, params KeyCode[] keys)
	{
		for (int i = 0; i < frames; i++)
		{
			Host.Frame(keys);
		}
	}

	public static void RunUntil(Func<bool> done, int most, params KeyCode[] keys)
	{
		for (int i = 0; i < most && !done(); i++)
		{
			Host.Frame(keys);
		}
		Assert.True(done(), "not reached in " + most + " frames");
	}

	public static GameObject Find(string name) => Host.Objects.FirstOrDefault(o => o.name == name);

	public static int Count(string name) => Host.Objects.Count(o => o.name == name);

	public static T Get<T>(string name) => Find(name).GetComponent<T>();

	public static object Param(string name, string parameter) => Get<Animator>(name).parameterValues[parameter];

	public static void At(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 1e-3f, $"expected {expected}, got {actual}");

	public static bool Lost() => GameStateController.CurrentState == GameStateController.State.Lost;
}
