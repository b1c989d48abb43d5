/*
 * Runs the game's scripts end to end on the scenes that scenes.build makes: each test loads
 * scenes, clicks, touches, presses keys and waits through Engine, then checks PlayerPrefs, the
 * loaded level, which objects are shown, textures, kits and sound counts. The constructor resets
 * the shared engine state and routes console output into a writer, so logged lines such as an ad
 * request or an opened address can be searched. The helpers find objects two ways: any by name
 * whatever their state, click through GameObject.Find, which reaches only active objects. Every
 * load runs one frame, so new scripts have run Start before a test looks.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The tests share the engine's statics and PlayerPrefs: they run one at a time, each from a clean start, on
// the scenes that the example host builds.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class jobs
{
	StringWriter output = new StringWriter();

	public jobs()
	{
		// Statics, the scene list and prefs outlive a test, so each starts from reset; reset
		// leaves scene_builder alone, and it is set again here.
		Engine.reset();
		Engine.scene_builder = scenes.build;
		// All console output lands here, Debug.Log lines from scripts and the names build prints
		// included.
		Console.SetOut(output);
	}

	static void load(string scene)
	{
		Application.LoadLevel(scene);
		// One frame after loading, so each new script's Start has run before the test looks.
		Engine.frame();
	}

	static void set(string key, int value) { PlayerPrefs.SetInt(key, value); }
	static int pref(string key) { return PlayerPrefs.GetInt(key); }
	static string level { get { return Application.loadedLevelName; } }
	/// <summary>
	/// Finds by name even when the object or a parent is inactive, unlike GameObject.Find.
	/// </summary>
	static GameObject any(string name) { return Engine.objects.Find(o => o.name == name); }
	/// <summary>
	/// For a hidden or absent name Find gives null; Engine.click then sends nothing, and only a
	/// frame passes.
	/// </summary>
	static void click(string name) { Engine.click(GameObject.Find(name)); }
	static bool shown(string name) { return any(name).activeInHierarchy; }
	static T script<T>(string name) where T : Component { return any(name).GetComponent<T>(); }
	static string texture(string name) { return script<GUITexture>(name).texture.name; }
	static string kit(string name) { return script<Renderer>(name).material.mainTexture.name; }

	[Fact]
	public void main_menu_start_stores_first_run_defaults_and_makes_the_ad_object_once()
	{
		load("mainmenu");
		Assert.Equal(new[] { 0, 2, 1, 1 }, new[] { pref("flag_player_no"), pref("flag_oplayer_no"), pref("sound"), pref("is_match_start") });
		set("flag_player_no", 5);
		set("sound", 0);
		set("is_match_start", 0);
		mainmenu.is_btn_press = true;
		// setting has no case in scenes.build, so this only clears the scene before the menu loads
		// again.
		load("setting");
		load("mainmenu");
		// The changed team and sound survive the reload, but is_match_start is back at 1 and the
		// press flag is cleared.
		Assert.Equal(new[] { 5, 0, 1 }, new[] { pref("flag_player_no"), pref("sound"), pref("is_match_start") });
		Assert.False(mainmenu.is_btn_press);
		Assert.Single(Engine.objects, o => o.tag == "Ads");
	}

	[Fact]
	public void menu_buttons_slide_in_with_a_swipe_at_each_step()
	{
		load("mainmenu");
		Assert.Equal(new[] { "in_quickplay", "in_tournament", "in_setting" },
			new[] { "abtn_QuickPlay", "abtn_tournament", "abtn_setting" }.Select(b => script<Animation>(b).clip));
		AudioSource swipe = script<AudioSource>("mainmenu");
		// Engine.wait(0.2) runs ceil(10 - 0.001) = 10 frames. With the load frame the waits end
		// near 0.22, 0.52, 0.62, 0.82, 0.92 and 1.22 s, so the swipes at 0.3, 0.7 and 1.0 s fall
		// in the second, fourth and sixth.
		int[] plays = new[] { 0.2f, 0.3f, 0.1f, 0.2f, 0.1f, 0.3f }.Select(s => { Engine.wait(s); return swipe.times_played; }).ToArray();
		// each of the three buttons swipes at 0.3, 0.7 and 1.0 s
		Assert.Equal(new[] { 0, 3, 3, 6, 6, 9 }, plays);
	}

	[Fact]
	public void menu_buttons_load_their_scenes()
	{
		// Each row: the scene expected, the is_Quickmatch expected, and the clicks that get there;
		// play or shop must open its window first. A 7, the value set before the clicks, means
		// that path leaves is_Quickmatch alone.
		foreach (var (scene, quick, buttons) in new[] {
			("Quickplay", 1, new[] { "abtn_QuickPlay" }), ("Basket_Match", 1, new[] { "play", "Play_quick_match" }),
			("tounament_1", 0, new[] { "play", "Play_tounament" }), ("tounament_1", 0, new[] { "abtn_tournament" }),
			("mainmenu", 7, new[] { "play", "Back" }), ("shop_football", 7, new[] { "shop", "New_tounament" }),
			("setting", 7, new[] { "abtn_setting" }) })
		{
			load("mainmenu");
			set("is_Quickmatch", 7);
			// Taken before the clicks: after the scene changes, the old object's active flag still
			// tells whether the loading window was shown.
			GameObject loading = any("loading_window");
			foreach (string b in buttons) click(b);
			Assert.Equal((scene, quick, true), (level, pref("is_Quickmatch"), loading.active));
		}
	}

	[Fact]
	public void rating_and_more_games_open_the_store()
	{
		load("mainmenu");
		click("Rating");
		click("MoreGames");
		// OpenURL only logs open and the address, so the output shows both store pages were asked
		// for.
		Assert.Contains("open https://play.google.com/store/apps/details?id=", output.ToString());
		Assert.Contains("open https://play.google.com/store/apps/developer?id=", output.ToString());
	}

	[Fact]
	public void help_opens_and_closes_by_click_or_escape_and_releases_the_presses()
	{
		load("mainmenu");
		click("abtn_help");
		Assert.True(shown("help_window"));
		click("help_window");
		Assert.False(shown("help_window"));
		Engine.wait(0.5f);
		// Half a second after help closes, the menu's press flag is released.
		Assert.False(mainmenu.is_btn_press);
		click("abtn_help");
		Engine.key(KeyCode.Escape);
		Assert.False(shown("help_window"));
	}

	[Fact]
	public void share_asks_the_share_service()
	{
		load("mainmenu");
		click("Share");
		Assert.Contains("share:", output.ToString());
	}

	[Fact]
	public void menu_windows_swap_hover_and_quit()
	{
		set("flag_player_no", 0);
		load("mainmenu");
		Assert.Equal(1, pref("sound"));
		GameObject play = GameObject.Find("play");
		play.SendMessage("OnMouseEnter");
		// The first menu load stored sound 1, so hovering shows the pressed texture and plays the
		// button's own source once.
		Assert.Equal(("pressed", 1), (texture("play"), script<AudioSource>("play").times_played));
		play.SendMessage("OnMouseExit");
		Assert.Equal("normal", texture("play"));
		click("play");
		Assert.Equal((false, true), (shown("main_window"), shown("play_window")));
		load("mainmenu");
		click("shop");
		Assert.Equal((false, true), (shown("main_window"), shown("shop_window")));
		load("mainmenu");
		click("quit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void team_choice_shows_stored_teams_and_steps_them()
	{
		set("flag_player_no", 3);
		set("flag_oplayer_no", 5);
		load("Quickplay");
		// The stored numbers pick the flags and kits: 3 gives flag_3 and kit_3.
		Assert.Equal(("flag_3", "flag_5"), (texture("flag_player"), texture("flag_opponent")));
		Assert.EndsWith("kit_3", kit("ch_player"));
		Assert.EndsWith("kit_5", kit("ch_oplayer"));
		click("next_player");
		click("next_oplayer");
		Assert.Equal((4, 6), (pref("flag_player_no"), pref("flag_oplayer_no")));
		Assert.Equal(("flag_4", "flag_6"), (texture("flag_player"), texture("flag_opponent")));
		// in a tournament only the player chooses, and may take the stored opponent's flag
		load("tounament_1");
		Assert.Null(GameObject.Find("next_oplayer"));
		click("next_player");
		Assert.Equal((5, "flag_5"), (pref("flag_player_no"), texture("flag_player")));
	}

	[Fact]
	public void kit_swap_runs_out_swaps_runs_in_and_rests()
	{
		set("flag_oplayer_no", 2);
		// The opponent holds 2, so the player's steps from 0 go to 1 and then past 2 to 3.
		load("Quickplay");
		Transform turn = any("model_player").transform;
		click("next_player");
		Assert.Equal(("kit_1", -90f), (kit("ch_player"), turn.rotation.eulerAngles.y));
		click("next_player");
		// After the second click the number is still 1, the model faces 0 again and plays reposo.
		Assert.Equal((1, 0f, "reposo"), (pref("flag_player_no"), turn.rotation.eulerAngles.y, script<Animation>("ch_player").clip));
		// With is_move_players off, the next step goes past the opponent's 2 to 3 and dresses that
		// team's white or black kit.
		script<arrow_football>("next_player").is_move_players = false;
		click("next_player");
		Assert.Contains(kit("ch_player"), new[] { "white_kit_3", "black_kit_3" });
	}

	[Fact]
	public void tournament_draw_shows_an_ad_stores_the_teams_and_loads_the_stages()
	{
		load("mainmenu");
		set("tounament_status", 2);
		load("tounament_1");
		click("Play_Status");
		Assert.Contains("ad asked for", output.ToString());
		// tounament_status was 2 before the draw; the click brings it back to 0 and marks the
		// teams as drawn.
		Assert.Equal(("tounament_2", 1, 0), (level, pref("is_tounament_team_set"), pref("tounament_status")));
		Assert.True(PlayerPrefs.HasKey("group_t_3"));
	}

	[Fact]
	public void the_draw_takes_four_different_teams_never_the_players()
	{
		load("tounament_1");
		// 400 draws, 50 for each player number 0 to 7, each needing four distinct teams from 0 to
		// 7, none the player's.
		for (int i = 0; i < 400; i++)
		{
			set("flag_player_no", i % 8);
			script<play_Match>("Play_Status").set_tounament();
			int[] teams = Enumerable.Range(0, 4).Select(t => pref("group_t_" + t)).ToArray();
			Assert.Equal(4, teams.Distinct().Count());
			Assert.All(teams, t => Assert.InRange(t, 0, 7));
			Assert.DoesNotContain(i % 8, teams);
		}
	}

	[Fact]
	public void play_buttons_load_their_scenes()
	{
		// Zeroes is_match_start after loading, so a 1 afterwards comes from the click.
		string press(string scene, string button)
		{
			load(scene);
			set("is_match_start", 0);
			click(button);
			return level;
		}
		Assert.Equal(("Basket_Match", 1), (press("Quickplay", "Play_quick_match"), pref("is_match_start")));
		Assert.Equal(("Basket_Match", 0, 1), (press("Quickplay", "Play_Qmatch"), pref("is_tournament"), pref("is_match_start")));
		Assert.Equal(("Basket_Match", 2, 1), (press("tounament_2", "Play_Tmatch"), pref("is_tournament"), pref("is_match_start")));
		Assert.Equal("mainmenu", press("tounament_2", "Back"));
		set("is_tounament_team_set", 1);
		set("tounament_status", 2);
		// A new tournament clears the drawn teams and the stage.
		Assert.Equal(("tounament_1", 0, 0), (press("tounament_2", "New_tounament"), pref("is_tounament_team_set"), pref("tounament_status")));
	}

	[Fact]
	public void stage_icons_light_the_current_stage()
	{
		set("tounament_status", 2);
		load("tounament_2");
		// With stage 2 stored, stage_2 shows alpha 1 and the other three 0.2.
		Assert.Equal(new[] { 0.2f, 0.2f, 1f, 0.2f }, Enumerable.Range(0, 4).Select(i => script<GUITexture>("stage_" + i).color.a));
	}

	[Fact]
	public void pause_menu_stops_time_and_every_way_out_restarts_it()
	{
		load("mainmenu");
		load("Basket_Match");
		click("Pause");
		Assert.Equal((true, 0f), (shown("pause_window"), Time.timeScale));
		click("Resume");
		Assert.Equal((false, 1f), (shown("pause_window"), Time.timeScale));
		click("Pause");
		click("Next_half");
		// Next_half reloads the match with is_match_start 0 and time running again.
		Assert.Equal(("Basket_Match", 0, 1f), (level, pref("is_match_start"), Time.timeScale));
		click("Pause");
		click("Mainmenu");
		Assert.Equal(("mainmenu", 1, 1f), (level, pref("is_match_start"), Time.timeScale));
		Assert.Contains("ad asked for", output.ToString());
		load("Basket_Match");
		click("Pause");
		// Opened by hand, so Find reaches Next inside the game-over window.
		any("gameover_window").active = true;
		set("is_match_start", 0);
		click("Next");
		Assert.Equal(("mainmenu", 1, 1f), (level, pref("is_match_start"), Time.timeScale));
	}

	[Fact]
	public void pause_is_ignored_after_the_game_and_replay_goes_by_the_kind_of_match()
	{
		load("Basket_Match");
		set("is_game_over", 1);
		click("Pause");
		// is_game_over was set after the load, so Pause neither opens the window nor stops time.
		Assert.Equal((false, 1f), (shown("pause_window"), Time.timeScale));
		foreach (var (quick, scene) in new[] { (1, "Basket_Match"), (0, "tounament_1") })
		{
			load("Basket_Match");
			any("gameover_window").active = true;
			set("is_Quickmatch", quick);
			set("score_player", 3);
			set("score_opponent", 2);
			// Time stopped first, to see Replay start it again.
			Time.timeScale = 0;
			click("Replay");
			// Replay clears both scores and goes back to the match for a quick match or to the
			// team choice for a tournament.
			Assert.Equal((scene, 0, 0, 1f), (level, pref("score_player"), pref("score_opponent"), Time.timeScale));
		}
	}

	[Fact]
	public void match_result_shows_the_flags_the_winner_and_the_window()
	{
		set("flag_player_no", 1);
		set("flag_oplayer_no", 6);
		set("is_Quickmatch", 1);
		load("Basket_Match");
		Assert.Equal(("flag_1", "flag_6"), (texture("flag_player"), texture("flag_opponent")));
		// Program.score stores the scores, marks the game over and calls winner then manage_window
		// on match_result.
		Program.score(3, 1);
		// A quick-match win names team_1 from flag_1 and gives 20 xp; Replay shows and Next stays
		// hidden.
		Assert.Equal(("team_1  Is Winer", 20), (script<GUIText>("text_status").text, pref("xp")));
		Assert.Equal((true, true, false), (shown("gameover_window"), shown("Replay"), shown("Next")));
	}

	[Fact]
	public void match_results_move_the_tournament_on_or_end_it()
	{
		set("flag_oplayer_no", 6);
		load("Basket_Match");
		// player's and opponent's score, stage before -> text, stage after, teams still drawn, next shown
		foreach (var (p, o, stage, text, after, drawn, next) in new[] {
			(2, 1, 0, "team_0  Is Winer", 1, 1, true), (2, 1, 2, "team_0  Is Winer", 3, 1, true),
			(2, 1, 3, "team_0  Is Winer", 0, 0, false), (0, 1, 0, "team_6  Is Winer", 1, 1, true),
			(0, 1, 1, "team_6  Is Winer", 0, 0, false), (1, 1, 1, "WithDraw !", 0, 0, false) })
		{
			set("tounament_status", stage);
			set("is_tounament_team_set", 1);
			Program.score(p, o);
			// A win moves the stage on by one until a win at stage 3 ends it at 0 with the teams
			// undrawn; a loss at stage 0 still moves on, a loss or draw at stage 1 ends it. The
			// player is team_0, flag_player_no never being set.
			Assert.Equal((text, after, drawn, next, !next), (script<GUIText>("text_status").text,
				pref("tounament_status"), pref("is_tounament_team_set"), shown("Next"), shown("Replay")));
		}
		// The six rows hold three player wins, and xp ends at 60.
		Assert.Equal(60, pref("xp"));
	}

	[Fact]
	public void match_kits_are_the_teams_white_or_black()
	{
		set("flag_player_no", 2);
		set("flag_oplayer_no", 5);
		load("Basket_Match");
		Assert.Contains(kit("player_model"), new[] { "white_kit_2", "black_kit_2" });
		Assert.Contains(kit("opponent_model"), new[] { "white_kit_5", "black_kit_5" });
	}

	[Fact]
	public void touches_press_and_act_on_android_escape_leaves_and_quits_and_hover_scales()
	{
		load("mainmenu");
		Application.platform = RuntimePlatform.Android;
		GameObject quick = GameObject.Find("abtn_QuickPlay");
		// On Android a finger beginning on the button shows it pressed, and lifting it loads the
		// scene.
		Engine.touch(quick, TouchPhase.Began);
		Assert.Equal("pressed", texture("abtn_QuickPlay"));
		Engine.touch(quick, TouchPhase.Ended);
		Assert.Equal("Quickplay", level);
		Engine.key(KeyCode.Escape);
		Assert.Equal(("mainmenu", false), (level, Engine.quit));
		// Escape first leaves Quickplay for the menu; escape on the menu quits.
		Engine.key(KeyCode.Escape);
		Assert.True(Engine.quit);
		Application.platform = RuntimePlatform.LinuxPlayer;
		load("Quickplay");
		GameObject opponent_arrow = GameObject.Find("next_oplayer");
		opponent_arrow.SendMessage("OnMouseEnter");
		// Hovering an arrow shows pressed at scale 1.2; leaving gives normal at 1.1.
		Assert.Equal(("pressed", 1.2f), (texture("next_oplayer"), opponent_arrow.transform.localScale.x));
		opponent_arrow.SendMessage("OnMouseExit");
		Assert.Equal(("normal", 1.1f), (texture("next_oplayer"), opponent_arrow.transform.localScale.x));
	}

	[Fact]
	public void menu_press_lock_holds_mouse_releases_until_reset_but_not_touches()
	{
		load("mainmenu");
		click("abtn_help");
		click("help_window");
		click("abtn_QuickPlay");
		Engine.wait(0.3f);
		click("abtn_QuickPlay");
		// A release about 0.3 s after help closes still leaves the menu; one about 0.6 s after
		// loads Quickplay.
		Assert.Equal("mainmenu", level);
		Engine.wait(0.3f);
		click("abtn_QuickPlay");
		Assert.Equal("Quickplay", level);
		// after the draw the tournament goes to its stages, and a touch release ignores the lock
		set("is_tounament_team_set", 1);
		load("mainmenu");
		click("abtn_help");
		Application.platform = RuntimePlatform.Android;
		// With help just opened, a touch release on the tournament button still loads a scene, and
		// the drawn teams send it to tounament_2.
		Engine.touch(GameObject.Find("abtn_tournament"), TouchPhase.Ended);
		Assert.Equal("tounament_2", level);
	}

	[Fact]
	public void flags_step_over_the_other_side_and_stop_at_the_ends()
	{
		load("Quickplay");
		arrow_football a = script<arrow_football>("next_player");
		// the step, player and opponent before, player and opponent after
		foreach (var (step, p, o, p_after, o_after) in new (Action, int, int, int, int)[] {
			(a.next_player, 2, 5, 3, 5), (a.next_player, 3, 4, 5, 4), (a.next_player, 6, 7, 6, 7), (a.next_player, 7, 0, 7, 0),
			(a.back_player, 2, 1, 0, 1), (a.back_player, 1, 0, 1, 0), (a.back_player, 0, 5, 0, 5),
			(a.next_opponent, 0, 3, 0, 4), (a.next_opponent, 4, 3, 4, 5), (a.next_opponent, 7, 6, 7, 6), (a.next_opponent, 0, 7, 0, 7),
			(a.back_opponent, 0, 4, 0, 3), (a.back_opponent, 1, 2, 1, 0), (a.back_opponent, 0, 1, 0, 1), (a.back_opponent, 5, 0, 5, 0) })
		{
			set("flag_player_no", arrow_football.flag_player_no = p);
			set("flag_oplayer_no", arrow_football.flag_oplayer_no = o);
			// Called straight on the script, after both the static fields and the prefs get the
			// row's numbers. next_player from 3 skips the opponent's 4 to 5, and stays put at 7 or
			// at 6 below the opponent's 7; back_opponent from 2 skips the player's 1 to 0.
			step();
			Assert.Equal((p_after, o_after), (pref("flag_player_no"), pref("flag_oplayer_no")));
		}
	}
}
