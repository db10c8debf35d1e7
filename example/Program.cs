// Starts SCENE (MainMenu when none is given) and plays the steps: dotnet run --project example -- SCENE STEP...
using System;
using System.Linq;
using UnityEngine;

bool named = args.Length > 0 && !args[0].Contains(':') && args[0] != "hit";
Host.sceneLoaded = name => Console.WriteLine("scene " + name);
PlayerLoop.urlOpened = url => Console.WriteLine("url " + url);
Host.Start(named ? args[0] : "MainMenu");
PlayerLoop.Frame();
foreach (string step in args.Skip(named ? 1 : 0))
{
	Host.Step(step);
	if (PlayerLoop.quit)
	{
		Console.WriteLine("quit");
		return;
	}
}
foreach (string line in PlayerPrefs.Lines())
	Console.WriteLine("pref " + line);
foreach (string line in Host.Screen())
	Console.WriteLine(line);
