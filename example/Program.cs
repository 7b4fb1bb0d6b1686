// The start: does the engine's part of running the game and no more. It gives, in their plainest form,
// what Unity's scene and prefab files would hold, starts at level 0 and reads commands from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using EasyMotion2D;
using UnityEngine;

public static class Program
{
	const float Step = 0.02f;

	static readonly Type[] levels = { typeof(GameLogo), typeof(GameTitle), typeof(GameRoom), typeof(GameRuns), typeof(GameEnding) };

	// How many objects each array field of the level scripts gets: enough for every index they use.
	static readonly Dictionary<string, int> lengths = new Dictionary<string, int>
	{
		{ "m_snd", 19 }, { "m_panel", 7 }, { "m_totalgold", 3 }, { "m_clearlabel", 3 },
		{ "m_upgrad_price_weapon", 5 }, { "m_upgrad_lv_weapon", 5 }, { "m_upgrad_master_wapon", 5 },
		{ "m_upgrad_price_passive", 4 }, { "m_upgrad_lv_passive", 4 }, { "m_upgrad_master_passive", 4 },
		{ "m_butUpgradeWeaponZero", 4 }, { "m_butUpgradeWeaponLv", 4 },
	};

	internal static GameObject level;

	public static void Main()
	{
		Start(0);
		string line;
		while ((line = Console.ReadLine()) != null) Command(line);
	}

	public static void Start(int first)
	{
		Engine.Reset();
		if (Engine.build == null)
		{
			Engine.build = Build;
			// One mob prefab for each row of data/wmong, after its header.
			int kinds = ((TextAsset)Resources.Load("data/wmong")).text.Trim().Split('\n').Length - 1;
			for (int kind = 0; kind < kinds; kind++) Prefab(string.Format("prefabs/mob{0:00}", kind), "Mob").AddComponent<GEnemy>();
			Prefab("prefabs/pig", "Untagged").AddComponent<GPig>();
			Prefab("prefabs/bomb", "Untagged").AddComponent<Bullets>();
			for (int no = 0; no < 3; no++) Prefab("prefabs/butTutorial" + no, "butTutorial");
			GameObject clear = Prefab("prefabs/anim_clear", "Untagged");
			clear.AddComponent<SpriteAnimation>();
			clear.AddComponent<ClipEnd>().message = "set_clear";
			Prefab("prefabs/warning", "Untagged").AddComponent<ClipEnd>().message = "set_rushtime";
			foreach (string blank in new[] { "bloodeft", "Black", "Loading" }) Prefab("prefabs/" + blank, "Untagged");
		}
		Application.LoadLevel(first);
		Engine.Frame(Step);
	}

	public static void Command(string line)
	{
		string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		int frames = 1;
		float seconds;
		Action input = null;
		if (w.Length == 1 && w[0] == "tap") Engine.tap = true;
		else if (w.Length == 2 && w[0] == "click") input = () => level.SendMessage("OnClickUpGameRun", w[1]);
		else if (w.Length == 2 && w[0] == "wait" && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
			frames = Math.Max(1, (int)Math.Round(seconds / Step));
		else if (w.Length == 3 && w[0] == "check")
		{
			input = () =>
			{
				UICheckbox box = new GameObject(w[1]).AddComponent<UICheckbox>();
				box.isChecked = w[2] == "on";
				level.SendMessage("OnActivate", box);
				UnityEngine.Object.DestroyImmediate(box.gameObject);
			};
		}
		else if (w.Length == 1 && w[0] == "show")
		{
			foreach (GameObject o in Engine.Live())
			{
				UILabel label = o.GetComponent<UILabel>();
				Console.WriteLine(label == null ? o.name : o.name + ": " + label.text);
			}
		}
		else if (w.Length > 0) Console.WriteLine("unknown command: " + line);
		Engine.Frame(Step, input);
		for (int i = 1; i < frames; i++) Engine.Frame(Step);
	}

	static GameObject Prefab(string path, string tag)
	{
		GameObject prefab = new GameObject(path.Substring("prefabs/".Length)) { tag = tag };
		Engine.objects.Remove(prefab);
		Engine.assets[path] = prefab;
		return prefab;
	}

	// The level's object carries its script and an AudioSource; each public field of the script gets
	// new objects named after it. Level 2 has the background, level 3 the player and the 2D camera.
	static void Build(int no)
	{
		MonoBehaviour script = (MonoBehaviour)Activator.CreateInstance(levels[no]);
		foreach (FieldInfo f in levels[no].GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			if (!f.FieldType.IsArray)
			{
				f.SetValue(script, Make(f.FieldType, f.Name));
				continue;
			}
			Array items = Array.CreateInstance(f.FieldType.GetElementType(), lengths[f.Name]);
			for (int i = 0; i < items.Length; i++) items.SetValue(Make(f.FieldType.GetElementType(), f.Name + "[" + i + "]"), i);
			f.SetValue(script, items);
		}
		level = new GameObject(levels[no].Name);
		level.AddComponent<AudioSource>();
		level.Attach(script);
		if (no == 2) new GameObject("background").tag = "background";
		if (no == 3)
		{
			new GameObject("Player").tag = "Player";
			new GameObject("Camera2D").transform.position = new Vector3(240, -160, 0);
		}
	}

	static object Make(Type type, string name)
	{
		if (type == typeof(AudioClip)) return new AudioClip { name = name };
		GameObject o = new GameObject(name);
		return type == typeof(GameObject) ? o : (object)o.AddComponent(type);
	}
}

// Stands in for the animation event at the end of a clip (anim_clear, warning): once the clip's time
// has run, its message goes to the battle script.
public class ClipEnd : MonoBehaviour
{
	public string message;
	float m_timer;

	void Update()
	{
		m_timer += Time.deltaTime;
		if (m_timer < 2f) return;
		GameObject.Find("GameRuns").SendMessage(message);
		Destroy(gameObject);
	}
}
