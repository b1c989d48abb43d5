// The example host: it does the part of Unity and the game's scenes. It starts the game by loading the
// mainmenu scene, then reads one command a line from standard input and hands it to the scripts as the
// mouse, a touch or a key, running frames. README.md lists the commands.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Engine.scene_builder = scenes.build;
		Application.LoadLevel("mainmenu");
		Engine.frame();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
		if (Engine.quit) Console.WriteLine("quit");
	}

	static void command(string[] words)
	{
		string arg = words.Length > 1 ? words[1] : "";
		GameObject target = GameObject.Find(arg);
		float seconds;
		int player, opponent;
		switch (words.Length > 0 ? words[0] : "")
		{
			case "": break;
			case "click" when target != null: Engine.click(target); break;
			case "touch" when target != null:
				Engine.touch(target, TouchPhase.Began);
				Engine.touch(target, TouchPhase.Ended);
				break;
			case "click": case "touch": Console.WriteLine("no active object " + arg); break;
			case "key" when arg == "escape": Engine.key(KeyCode.Escape); break;
			case "wait" when float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds): Engine.wait(seconds); break;
			case "android": Application.platform = RuntimePlatform.Android; break;
			case "desktop": Application.platform = RuntimePlatform.LinuxPlayer; break;
			case "score" when words.Length == 3 && int.TryParse(arg, out player) && int.TryParse(words[2], out opponent):
				score(player, opponent);
				break;
			case "show": show(arg); break;
			case "pref": Console.WriteLine(arg + " " + PlayerPrefs.GetInt(arg)); break;
			default: Console.WriteLine("unknown command: " + string.Join(" ", words)); break;
		}
	}

	// The match ends: what the match's own scripts, not part of this project, store and call.
	public static void score(int player, int opponent)
	{
		GameObject match = GameObject.Find("match_result");
		if (match == null)
		{
			Console.WriteLine("no match is on");
			return;
		}
		PlayerPrefs.SetInt("score_player", player);
		PlayerPrefs.SetInt("score_opponent", opponent);
		PlayerPrefs.SetInt("is_game_over", 1);
		match.GetComponent<next_haf>().winner();
		match.GetComponent<next_haf>().manage_window();
	}

	static void show(string name)
	{
		GameObject o = Engine.objects.Find(x => x.name == name);
		if (o == null)
		{
			Console.WriteLine("no object " + name);
			return;
		}
		string state = name + " active=" + o.activeInHierarchy;
		GUITexture g = o.GetComponent<GUITexture>();
		Renderer r = o.GetComponent<Renderer>();
		GUIText t = o.GetComponent<GUIText>();
		if (g) state += " texture=" + g.texture?.name + " alpha=" + g.color.a.ToString(CultureInfo.InvariantCulture);
		if (r) state += " material=" + r.material.mainTexture?.name;
		if (t) state += " text=" + t.text;
		Console.WriteLine(state);
	}
}
