// The start: a console host that registers the scenes and drives the frames.
using System;
using System.Globalization;
using System.IO;
using com.shephertz.app42.paas.sdk.csharp;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		string scene = "MainMenu";
		// Each flag takes the next argument as its value. A flag in last place is ignored, and a
		// repeated flag's later value wins.
		for (int i = 0; i + 1 < args.Length; i++)
		{
			if (args[i] == "--data")
			{
				Directory.CreateDirectory(args[i + 1]);
				Host.PrefsFile = Path.Combine(args[i + 1], "prefs.json");
				App42Server.DataFile = Path.Combine(args[i + 1], "server.json");
			}
			else if (args[i] == "--scene")
				scene = args[i + 1];
		}
		// Scenes are registered before the first LoadScene, and one frame runs before the first
		// Print.
		Scenes.Register();
		Host.LoadScene(scene);
		Host.Frame();
		Print();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Only the command word is split off, so `type` keeps the spaces inside its text.
			string[] w = line.Trim().Split(' ', 2);
			string rest = w.Length > 1 ? w[1] : "";
			// Words that do not parse become 0, so "click 12 x" gives n = [12, 0].
			float[] n = Array.ConvertAll(rest.Split(' ', StringSplitOptions.RemoveEmptyEntries), s => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0f);
			// Commands that reach the break are followed by Print; those that continue print
			// nothing.
			switch (w[0])
			{
				case "": continue;
				case "show": break;
				case "click": Host.Click(n[0], n[1]); Host.Frame(); break;
				case "type": Host.Type(rest); Host.Frame(); break;
				case "key": Host.Key(Enum.Parse<KeyCode>(rest, true)); Host.Frame(); break;
				case "swipe": Host.Swipe(n[0], n[1], n[2], n[3]); break;
				case "wait": Host.Wait(n[0]); break;
				case "pause": Host.Pause(true); Host.Frame(); break;
				case "resume": Host.Pause(false); Host.Frame(); break;
				case "prefs": Prefs(rest); continue;
				case "quit": Host.Quit(); return;
				default: Console.WriteLine("unknown command: " + w[0]); continue;
			}
			Print();
		}
		// The end of input ends the app as `quit` does.
		Host.Quit();
	}

	// PlayerPrefs keeps no list of its keys for the game; the host reads its table.
	static void Prefs(string key)
	{
		// Reads the private static field values by reflection; an empty key lists every entry.
		var values = (System.Collections.Generic.Dictionary<string, object>)typeof(PlayerPrefs).GetField("values", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
		foreach (var kv in values)
			if (key == "" || kv.Key == key)
				Console.WriteLine(kv.Key + " = " + kv.Value);
	}

	static void Print()
	{
		// After the state line, each drawn item prints its kind, rectangle and text, marked when
		// disabled.
		Console.WriteLine("GAME_STATE " + GameStates.currentState);
		foreach (Drawn d in Host.Screen)
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3} {4} {5}{6}", d.Kind, d.Rect.x, d.Rect.y, d.Rect.width, d.Rect.height, d.Text, d.Enabled ? "" : " (disabled)"));
	}
}
