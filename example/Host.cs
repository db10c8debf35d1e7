// The engine's part for this console example and the tests: builds each scene the scripts load, in code, and plays
// typed steps (touches, keys, waits, hits) through the stand-in player loop at 60 frames a second of game time.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Host
{
	public static readonly string[] Scenes = new[] { "MainMenu", "LevelSelect", "ScreenShop" }
		.Concat(Enumerable.Range(1, 30).Select(n => "Level" + n)).Append("THEEND").ToArray();

	public static Action<string> sceneLoaded;

	public static void Start(string scene)
	{
		PlayerLoop.scenes = Scenes;
		PlayerLoop.buildScene = Build;
		PlayerLoop.Start(scene);
	}

	static void Build(string name)
	{
		sceneLoaded?.Invoke(name);
		GameObject camera = Make("Main Camera", typeof(Camera), typeof(scriptCameraFade));
		camera.transform.position = new Vector3(0, 41.80861f, 0);
		if (name == "MainMenu")
		{
			Make("PrefabGameMusicMenu", typeof(AudioSource));
			Make("scriptMainMenu", typeof(scriptMainMenu), typeof(AudioSource));
		}
		else if (name == "LevelSelect")
		{
			Make("PrefabGameMusicMenu", typeof(AudioSource));
			scriptLevelSelect select = Make("scriptLevelSelect", typeof(scriptLevelSelect), typeof(Renderer), typeof(AudioSource)).GetComponent<scriptLevelSelect>();
			for (int i = 0; i < 15; i++)
			{
				GameObject light = new GameObject("glowLight" + (i + 1));
				light.transform.position = new Vector3(i % 5, 0, -(i / 5));
				typeof(scriptLevelSelect).GetField(light.name).SetValue(select, light.transform);
			}
		}
		else if (name == "ScreenShop")
		{
			Make("scriptShop", typeof(scriptShop), typeof(AudioSource));
		}
		else if (name.StartsWith("Level"))
		{
			Make("FeistyHamsterBase", typeof(scriptPlayer), typeof(AudioSource), typeof(Animation), typeof(Renderer), typeof(Collider)).GetComponent<scriptPlayer>().playerControl = true;
			Make("PrefabSceneManager", typeof(scriptSceneManager)).GetComponent<scriptSceneManager>().level = int.Parse(name.Substring(5));
			Make("LightningBar");
			Make("Shadow");
			Make("MoneyMagnet");
			Make("scriptPause", typeof(scriptPause));
		}
		foreach (MonoBehaviour script in scripts.ToList())
			foreach (FieldInfo field in script.GetType().GetFields())
				if (typeof(Object).IsAssignableFrom(field.FieldType) && field.GetValue(script) == null)
					field.SetValue(script, Placeholder(field.Name, field.FieldType));
		scripts.Clear();
	}

	static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();

	static GameObject Make(string name, params Type[] components)
	{
		GameObject made = new GameObject(name);
		foreach (Type type in components)
			if (made.AddComponent(type) is MonoBehaviour script)
				scripts.Add(script);
		return made;
	}

	// What a scene's reference would hold: a GameObject with a Renderer, a component on a new GameObject, or an asset.
	static Object Placeholder(string name, Type type)
	{
		if (type == typeof(GameObject))
			return Make(name, typeof(Renderer));
		if (type == typeof(Transform))
			return Make(name).transform;
		if (typeof(Component).IsAssignableFrom(type))
			return Make(name, type).GetComponent(type);
		Object asset = (Object)Activator.CreateInstance(type);
		asset.name = name;
		return asset;
	}

	// tap:X,Y  drag:X,Y,DX,DY  wait:S  key:NAME  hit; each followed by one frame with no input.
	public static void Step(string step)
	{
		string[] parts = step.Split(':');
		float[] n = parts.Length < 2 || parts[0] == "key" ? new float[0] : parts[1].Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
		if (parts[0] == "tap" || parts[0] == "drag")
		{
			Vector2 at = new Vector2(n[0], n[1]);
			PlayerLoop.Frame(new[] { new Touch(0, at, new Vector2(0, 0), TouchPhase.Began) });
			if (parts[0] == "drag")
			{
				at = new Vector2(n[0] + n[2], n[1] + n[3]);
				PlayerLoop.Frame(new[] { new Touch(0, at, new Vector2(n[2], n[3]), TouchPhase.Moved) });
			}
			PlayerLoop.Frame(new[] { new Touch(0, at, new Vector2(0, 0), TouchPhase.Ended) });
		}
		else if (parts[0] == "wait")
			for (int i = (int)Math.Round(n[0] / PlayerLoop.frameTime); i > 0 && !PlayerLoop.quit; i--)
				PlayerLoop.Frame();
		else if (parts[0] == "key")
			PlayerLoop.Frame(keys: new[] { Enum.Parse<KeyCode>(parts[1]) });
		else if (step == "hit")
			PlayerLoop.Frame(physics: Hit);
		else
			throw new ArgumentException("unknown step: " + step);
		PlayerLoop.Frame();
	}

	// What an enemy's shot does: an object on layer 12 enters the player's trigger.
	static void Hit()
	{
		GameObject player = GameObject.Find("FeistyHamsterBase");
		GameObject shot = new GameObject("EnemyShot") { layer = 12 };
		if (player != null)
			player.SendMessage("OnTriggerEnter", shot.AddComponent<SphereCollider>());
		Object.Destroy(shot);
	}

	// Each GameObject in creation order: NAME x,y,z, "inactive" where it is, and a GUIText's text.
	public static IEnumerable<string> Screen()
	{
		foreach (GameObject shown in PlayerLoop.objects)
		{
			Vector3 p = shown.transform.position;
			GUIText text = shown.GetComponent<GUIText>();
			yield return string.Format(CultureInfo.InvariantCulture, "{0} {1},{2},{3}", shown.name, p.x, p.y, p.z)
				+ (shown.active ? "" : " inactive") + (text == null ? "" : " " + (text.text ?? "").Replace("\n", "\\n"));
		}
	}
}
