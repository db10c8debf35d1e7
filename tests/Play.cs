/*
 * Base class for the tests. It fills PlayerPrefs from a space-separated KEY=VALUE save, starts a
 * scene through Host, feeds it steps and reads back objects by name. PlayerPrefs and PlayerLoop
 * are static and shared by every test, which is why test parallelization is turned off for the
 * assembly.
 */
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts a scene from a save through the example's scene builder and plays steps as the example does.
public abstract class Play
{
	protected const string Fresh = "MUTE=50 INPUT=0.3 MONEY=0 FILTER=1 BLT=0 SS=0 MM=0 ARMR=3 LT=0 LVL=1";

	protected static void Start(string scene, string save = Fresh)
	{
		PlayerPrefs.DeleteAll();
		// Pairs are applied left to right, so a repeated key keeps its last value. A value
		// containing a dot becomes a float parsed with invariant culture, and any other value
		// becomes an int. An empty save writes nothing.
		foreach (string[] pair in save.Split(' ', System.StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('=')))
			if (pair[1].Contains('.'))
				PlayerPrefs.SetFloat(pair[0], float.Parse(pair[1], CultureInfo.InvariantCulture));
			else
				PlayerPrefs.SetInt(pair[0], int.Parse(pair[1]));
		Host.Start(scene);
		// One frame runs before the test's first step or assertion.
		PlayerLoop.Frame();
	}

	protected static void Steps(params string[] steps)
	{
		foreach (string step in steps)
			Host.Step(step);
	}

	protected static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	protected static Vector3 At(string name)
	{
		return Find(name).transform.position;
	}

	protected static T Script<T>(string name) where T : Component
	{
		return Find(name).GetComponent<T>();
	}

	protected static string Text(string name)
	{
		return Script<GUIText>(name).text;
	}

	protected static object Private(object script, string field)
	{
		// Reads a non-public instance field by reflection; a misspelled name makes GetField return
		// null and GetValue then throws.
		return script.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(script);
	}

	protected static int Clones(string prefab)
	{
		// Unity names instantiated copies with a (Clone) suffix, so this counts live copies of the
		// prefab.
		return PlayerLoop.objects.Count(o => o.name == prefab + "(Clone)");
	}

	protected static float Alpha(string name)
	{
		return Script<Renderer>(name).material.color.a;
	}
}
