using System;
using System.Collections.Generic;
using System.IO;
using PreviewLabs;
using UnityEngine;
using Xunit;

// The scripts share static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh start of the example host on a save file made for the test, in a scene whose first frame
/// has run, with what it prints kept.
/// </summary>
public sealed class Play : IDisposable
{
	private static readonly string[] savedKeys = { "totalCoins", "isIgnoreAds", "currentEpisode", "currentLevel", "HealthBarCounter",
		"AttackBarCounter", "EnergyBarCounter", "Family1Counter", "Family2Counter", "supportAnimal1", "supportAnimal2",
		"remainingUnlockAnimal", "currentQuest", "currentExp", "currentExpLevel" };
	private readonly StringWriter output = new StringWriter();
	private readonly TextWriter console = Console.Out;
	private readonly Host host;

	static Play()
	{
		Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory("game-tests").FullName);
	}

	public Play(string scene, params (string key, int value)[] save)
	{
		foreach (string key in savedKeys)
			PlayerPrefs.SetInt(key, key == "currentEpisode" || key == "currentLevel" ? 1 : 0);
		foreach ((string key, int value) in save)
			PlayerPrefs.SetInt(key, value);
		PlayerPrefs.Flush();
		Time.timeScale = 1;
		Constants.ChallengeState = false;
		Constants.timedOut = false;
		Console.SetOut(output);
		host = new Host();
		if (scene != Constants.SCENE_MENU)
			Do("load " + scene);
		Do("frames 1");
	}

	public string Output { get { return output.ToString(); } }

	public Play Do(params string[] commands)
	{
		foreach (string command in commands)
			host.Execute(command);
		return this;
	}

	// Attacks until the prey has taken that many hits, bringing it next to the player before each one.
	public Play Hit(string prey, int hits)
	{
		Do("press Attack1");
		for (int i = 0; i < hits; i++)
			Do("frames 64", "move " + prey + " 0 0 1.2", "frames 7");
		return Do("release Attack1");
	}

	// The value after each of that many frames.
	public List<float> Watch(int frames, Func<float> value)
	{
		List<float> seen = new List<float>();
		for (int i = 0; i < frames; i++)
		{
			Do("frames 1");
			seen.Add(value());
		}
		return seen;
	}

	public int Count(string text) { return Output.Split(text).Length - 1; }

	public static GameObject Find(string name) { return GameObject.Find(name); }

	public static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	public static string Text(string name) { return Get<UILabel>(name).text; }

	public static float Slider(string name) { return Get<UISlider>(name).sliderValue; }

	public static float Panel(string name) { return Get<UIPanel>(name).alpha; }

	public static float PreyHealth(string prey) { return Find(prey).GetComponentInChildren<UISlider>().sliderValue; }

	public void Dispose()
	{
		Console.SetOut(console);
		Assert.DoesNotContain("Exception", Output);
	}
}
