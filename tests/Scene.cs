using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One world, as Unity has: the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts in a scene of its own, built by the example's code, with fresh PlayerPrefs.
public abstract class Scene
{
	protected readonly StringWriter log = new StringWriter();

	protected Scene(int level = 1, string leaderboard = "http://127.0.0.1:9/lb/")
	{
		Console.SetOut(log);
		PlayerPrefs.DeleteAll();
		Example.LeaderboardURL = leaderboard;
		Example.Start(level);
	}

	protected static void Run(params string[] commands)
	{
		foreach (var command in commands) Example.Command(command);
	}

	protected static T Get<T>(string name) where T : Component => Example.Find(name).GetComponent<T>();

	protected static Vector3 Position(string name) => Example.Find(name).transform.position;

	protected static string Text(string name) => Get<Text>(name).text;

	protected static PlayerStats Solid => Get<PlayerStats>("Solid");
}
