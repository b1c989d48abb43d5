// The host's part of the game's scenes. Unity's scene files are not part of the project, so each scene that
// the scripts load by name gets, when it loads, the objects that carry a script or that a script looks up or
// is handed in the editor, with blank placeholder art: textures and clips with names, no pixels.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class scenes
{
	/// <summary>
	/// Names of the buttons built for the scene now loading, in build order; build clears it first,
	/// and its count sets each new button's place on screen.
	/// </summary>
	static List<string> buttons = new List<string>();
	/// <summary>
	/// One pair shared by every button in every scene; a button shows normal when built, and the
	/// tests tell pressed from normal by these names.
	/// </summary>
	static Texture2D normal = new Texture2D { name = "normal" }, pressed = new Texture2D { name = "pressed" };
	// Eight teams: the tournament draws from 0 to 7.
	static Texture2D[] flags = art("flag"), kits = art("kit"), white = art("white_kit"), black = art("black_kit");

	/// <summary>
	/// Called through Engine.scene_builder by Application.LoadLevel, once the old scene's unkept
	/// objects are gone. A name with no case here, such as setting or shop_football, gives an empty
	/// scene and prints only its name.
	/// </summary>
	public static void build(string scene)
	{
		Console.WriteLine("scene " + scene);
		buttons.Clear();
		switch (scene)
		{
			case "mainmenu": main_menu(); break;
			case "Quickplay": team_choice(false); break;
			case "tounament_1": team_choice(true); break;
			case "tounament_2": stages(); break;
			case "Basket_Match": match(); break;
		}
		if (buttons.Count > 0) Console.WriteLine("buttons: " + string.Join(" ", buttons));
	}

	static void main_menu()
	{
		// Only main_window and its child mainmenu start active; GameObject.Find cannot see the
		// hidden windows or their children until a script activates them.
		GameObject main = obj("main_window"), play = obj("play_window", null, false), shop = obj("shop_window", null, false);
		GameObject help = obj("help_window", null, false), loading = obj("loading_window", null, false), slide = obj("mainmenu", main);
		help.AddComponent<deactivate>();
		obj("Share_game").AddComponent<share_game>();
		GameObject ads = obj("AdsObject");
		ads.tag = "Ads";
		ads.AddComponent<ads_object>();
		// Out of the scene list the prefab still exists and is handed to every button, but frames
		// skip its script and FindWithTag cannot return it; Instantiate copies it, tag and scripts
		// included, into the scene.
		Engine.objects.Remove(ads); // a prefab: in no scene until it is instantiated
		// Clicks sound on main_window, swipes on the slide, music on the play window; the tests
		// count plays on the slide's source.
		AudioSource click = main.AddComponent<AudioSource>(), swipe = slide.AddComponent<AudioSource>(), music = play.AddComponent<AudioSource>();
		foreach (Status s in Enum.GetValues(typeof(Status)))
		{
			string name = s switch
			{
				Status.Quick_Match => "abtn_QuickPlay", Status.Tournament => "abtn_tournament",
				Status.Setting => "abtn_setting", Status.Helps => "abtn_help", _ => s.ToString()
			};
			// The parent decides when a button can be found: the slide buttons animate, the play
			// window's wait until play opens it, New_tounament sits in the shop.
			GameObject parent = s switch
			{
				Status.Quick_Match or Status.Tournament or Status.Setting => slide,
				Status.Play_quick_match or Status.Play_tounament or Status.Back => play,
				Status.New_tounament => shop, _ => main
			};
			mainmenu b = button<mainmenu>(name, parent);
			if (parent == slide) b.gameObject.AddComponent<Animation>();
			b.btn = s;
			b.normal_texture = normal;
			b.selectr_texture = pressed;
			b.as_click = click;
			b.as_swipe = swipe;
			b.as_Music = music;
			b.Loaing_window = loading;
			b.AdsObject = ads;
			b.Help_window = help;
		}
		foreach (string type in new[] { "play", "shop", "quit" })
		{
			btns_mainmenu b = button<btns_mainmenu>(type, main);
			b.gameObject.AddComponent<AudioSource>();
			b.btnType = type;
			b.btns_texture = new[] { normal, pressed };
			b.btns_gui = b.GetComponent<GUITexture>();
			b.ButtonClickSound = new AudioClip { name = "click" };
			b.mainmenu_window = main;
			b.playmenu_window = play;
			b.shop_window = shop;
		}
	}

	// In a tournament only the player's arrows.
	static void team_choice(bool tournament)
	{
		// Each kit renderer sits on a child of its model, so the model can turn while the child
		// wears the kit; tests read model_player's rotation and ch_player's material.
		GameObject player = obj("model_player"), opponent = obj("model_opponent");
		GameObject ch_player = obj("ch_player", player), ch_oplayer = obj("ch_oplayer", opponent);
		foreach (GameObject o in new[] { player, opponent, ch_player, ch_oplayer }) o.AddComponent<Animation>();
		Renderer player_kit = ch_player.AddComponent<Renderer>(), opponent_kit = ch_oplayer.AddComponent<Renderer>();
		GUITexture player_flag = obj("flag_player").AddComponent<GUITexture>(), opponent_flag = obj("flag_opponent").AddComponent<GUITexture>();
		AudioSource sound = player.AddComponent<AudioSource>(), music = opponent.AddComponent<AudioSource>();
		// In a tournament only next_player and back_player are built, so
		// GameObject.Find("next_oplayer") gives null there.
		foreach (arrow a in Enum.GetValues(typeof(arrow)))
		{
			bool own = a == arrow.next_player || a == arrow.back_player;
			if (tournament && !own) continue;
			arrow_football b = button<arrow_football>(a.ToString());
			b.btn = a;
			b.is_tounament = tournament;
			b.gui_Flag = own ? player_flag : opponent_flag;
			b.tex_Flag = flags;
			b.players_tex = kits;
			b.uniformWhite = white;
			b.uniformBlack = black;
			b.player_rendr = player_kit;
			b.oplayer_rendr = opponent_kit;
			b.normal_texture = normal;
			b.selectr_texture = pressed;
			b.btn_sound = sound;
			b.as_Music = music;
		}
		if (tournament) play_buttons(play_status.Play_Status, play_status.Back);
		else play_buttons(play_status.Play_quick_match, play_status.Play_Qmatch, play_status.Back);
	}

	/// <summary>
	/// Four icons, each holding its own index; the tests expect the one equal to tounament_status
	/// to be lit.
	/// </summary>
	static void stages()
	{
		for (int i = 0; i < 4; i++)
		{
			GameObject icon = obj("stage_" + i);
			icon.AddComponent<GUITexture>();
			icon.AddComponent<check_status>().status = i;
		}
		play_buttons(play_status.Play_Tmatch, play_status.New_tounament, play_status.Back);
	}

	/// <summary>
	/// Each call builds its own hidden loading_window and one sound for its buttons; each scene
	/// calls it once.
	/// </summary>
	static void play_buttons(params play_status[] kinds)
	{
		GameObject loading = obj("loading_window", null, false);
		AudioSource sound = loading.AddComponent<AudioSource>();
		foreach (play_status s in kinds)
		{
			play_Match b = button<play_Match>(s.ToString());
			b.btn = s;
			b.Loaing_window = loading;
			b.btn_sound = sound;
			b.normal_texture = normal;
			b.selectr_texture = pressed;
		}
	}

	// Pause stands alone; Next and Replay are the game-over window's, the others the pause window's.
	static void match()
	{
		// Prefs last for the whole run, so a 1 left by an earlier Program.score would otherwise
		// mark this new match as already over.
		PlayerPrefs.SetInt("is_game_over", 0); // the match is on, as the match's own scripts store it
		GameObject paused = obj("pause_window", null, false), over = obj("gameover_window", null, false);
		AudioSource sound = paused.AddComponent<AudioSource>(), music = over.AddComponent<AudioSource>();
		next_haf result = obj("match_result").AddComponent<next_haf>();
		foreach (pause_status s in Enum.GetValues(typeof(pause_status)))
		{
			bool on_over = s == pause_status.Next || s == pause_status.Replay;
			// Under an inactive parent a button is out of GameObject.Find's reach, so Resume and
			// the like can be clicked only while pause_window is shown, Next and Replay only while
			// gameover_window is.
			pause b = button<pause>(s.ToString(), s == pause_status.Pause ? null : on_over ? over : paused);
			b.btn = s;
			b.window_owned = paused;
			b.btn_sound = sound;
			b.as_Music = music;
			b.normal_texture = normal;
			b.selectr_texture = pressed;
			if (s == pause_status.Next) result.next_btn = b.gameObject;
			if (s == pause_status.Replay) result.replay_btn = b.gameObject;
		}
		result.gameover_window = over;
		result.flag_player = obj("flag_player").AddComponent<GUITexture>();
		result.flag_opponent = obj("flag_opponent").AddComponent<GUITexture>();
		result.flag_texture = flags;
		// Team names come from the flag names: flag_1 gives team_1, as in the winner text team_1
		// Is Winer.
		result.name_flag = Array.ConvertAll(flags, f => f.name.Replace("flag", "team"));
		result.text_status = obj("text_status").AddComponent<GUIText>();
		foreach (bool own in new[] { true, false })
		{
			GameObject model = obj(own ? "player_model" : "opponent_model");
			model.AddComponent<Renderer>();
			clothchange kit = model.AddComponent<clothchange>();
			kit.is_player_team = own;
			kit.uniformWhite = white;
			kit.uniformBlack = black;
		}
	}

	/// <summary>
	/// The object joins Engine.objects at once; active false hides it and every child from Find,
	/// FindWithTag and the frames' scripts.
	/// </summary>
	static GameObject obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject o = new GameObject(name);
		o.active = active;
		if (parent != null) o.transform.parent = parent.transform;
		return o;
	}

	// A button: its script on an object with a screen rectangle of its own, showing its normal texture.
	static T button<T>(string name, GameObject parent = null) where T : MonoBehaviour, new()
	{
		GameObject o = obj(name, parent);
		buttons.Add(name);
		GUITexture g = o.AddComponent<GUITexture>();
		// Rectangles stack 50 pixels apart and 40 tall, so none overlap: the third button in a
		// scene gets y 150, and Engine.touch presses its centre at 100, 170, which only it
		// contains.
		g.pixelInset = new Rect(0, 50 * buttons.Count, 200, 40);
		g.texture = normal;
		// The script comes after the GUITexture, so GetComponent<GUITexture> on its object already
		// finds one when the caller sets its fields.
		return o.AddComponent<T>();
	}

	static Texture2D[] art(string kind)
	{
		Texture2D[] t = new Texture2D[8];
		for (int i = 0; i < t.Length; i++) t[i] = new Texture2D { name = kind + "_" + i };
		return t;
	}
}
