using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the start in this process, as a player of the game would: its levels, prefabs and commands.
static class Play
{
	static StringWriter output = new StringWriter();

	// A new run of the program at this level, on a fresh save that `save` may change first, as an earlier play would have.
	public static void Start(int level, Action save = null)
	{
		File.Delete("PlayerPrefs.txt");
		PlayerPrefs.Reload();
		define.Instance.read_information();
		define.Instance.read_option();
		if (save != null)
		{
			save();
			define.Instance.save_information();
		}
		Restart(level);
	}

	// The program started again on the save that is there.
	public static void Restart(int level)
	{
		output = new StringWriter();
		Console.SetOut(output);
		Program.Start(level);
	}

	// From the room, Start Battle on the stage that it offers (the highest unlocked), until the fade-in is over.
	public static void Battle(Action save = null)
	{
		Start(2, save);
		Do("click butStartBattle", "wait 3.1");
		Assert.Equal("GameRuns", Program.level.name);
	}

	public static void Do(params string[] commands)
	{
		foreach (string command in commands) Program.Command(command);
	}

	// What the program printed since the last look.
	public static string Out()
	{
		string text = output.ToString();
		output.GetStringBuilder().Clear();
		return text;
	}

	public static GameObject Find(string name) { return Engine.objects.First(o => o.name == name); }
	public static bool Active(string name) { return Find(name).active; }
	public static string Text(string name) { return Find(name).GetComponent<UILabel>().text; }
	public static GEnemy[] Mobs() { return GameObject.FindGameObjectsWithTag("Mob").Select(o => o.GetComponent<GEnemy>()).ToArray(); }
	public static int Saved(string key)
	{
		PlayerPrefs.Reload();
		return PlayerPrefs.GetInt(key, -1);
	}

	// The level script's own entries: a message, a field, a method's answer.
	public static void Send(string message, object value = null) { Program.level.SendMessage(message, value); }
	public static T Get<T>(string field) { return Get<T>(Program.level.GetComponent<MonoBehaviour>(), field); }
	public static T Get<T>(object target, string field)
	{
		return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
	}
	public static object Call(string method, params object[] args)
	{
		MonoBehaviour script = Program.level.GetComponent<MonoBehaviour>();
		return script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(script, args);
	}
}
