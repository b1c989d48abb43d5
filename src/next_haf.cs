/*
 * Runs the match result screen. Start shows both teams' flags from the saved flag indices. winner
 * compares the stored scores, names the winner, sets the static is_player_winer and adds 20 xp
 * when the player wins. manage_window then reads that flag together with is_Quickmatch and
 * tounament_status, so winner should run first. It shows Replay or Next and either advances the
 * tournament stage or resets the tournament.
 */
using UnityEngine;

[System.Serializable]
public class next_haf : MonoBehaviour
{
	public GUITexture flag_player;
	public GUITexture flag_opponent;
	public Texture2D[] flag_texture;
	[System.NonSerialized]
	public static bool is_player_winer = true;
	
	public string[] name_flag;
	
	public GUIText text_status;
	
	public GameObject gameover_window;
	public GameObject next_btn;
	public GameObject replay_btn;
	
	public virtual void Start ()
	{
		flag_player.texture = flag_texture[PlayerPrefs.GetInt("flag_player_no")];
		flag_opponent.texture = flag_texture[PlayerPrefs.GetInt("flag_oplayer_no")];
	}
	
	public virtual void winner()
	{
		print("Winner Called");
		// A tie sets is_player_winer to false, the same as a loss.
		if(PlayerPrefs.GetInt("score_player") > PlayerPrefs.GetInt("score_opponent"))
		{	
			text_status.text = name_flag[PlayerPrefs.GetInt("flag_player_no")] + "  Is Winer" ;
			is_player_winer = true;
			int xp = PlayerPrefs.GetInt("xp",0);
			PlayerPrefs.SetInt("xp",xp+20);
		}
		else if(PlayerPrefs.GetInt("score_player") < PlayerPrefs.GetInt("score_opponent"))
		{
			text_status.text = name_flag[PlayerPrefs.GetInt("flag_oplayer_no")] + "  Is Winer" ;
			is_player_winer = false;
		}
		else
		{
			text_status.text = "WithDraw !";
			is_player_winer = false;
		}
	}
	
	public virtual void manage_window()
	{
		// A quick match always ends with only Replay shown.
		if(PlayerPrefs.GetInt("is_Quickmatch")==1)
		{
			gameover_window.active = true;
			replay_btn.active = true;
			next_btn.active = false;
		}
		else
		{
			if(is_player_winer)
			{
				print("Player Winner");
				// A winning player advances while tounament_status is 0, 1 or 2, for example 2
				// becomes 3 with Next shown. At 3 or above the run ends, both tournament keys go
				// back to 0 and Replay is shown.
				if(PlayerPrefs.GetInt("tounament_status") <= 2)
				{
					gameover_window.active = true;
					replay_btn.active = false;
					next_btn.active = true;
					
					PlayerPrefs.SetInt("isTournamentContinue",1);
					PlayerPrefs.SetInt("tounament_status",PlayerPrefs.GetInt("tounament_status") +1);
				}
				else
				{
					gameover_window.active = true;
					replay_btn.active = true;
					next_btn.active = false;
					
					PlayerPrefs.SetInt("tounament_status",0);
					PlayerPrefs.SetInt("is_tounament_team_set",0);
				}
			}
			else
			{
				
				// A loss or tie still advances from stage 0 to 1; from stage 1 onward it ends the
				// tournament.
				if(PlayerPrefs.GetInt("tounament_status") <= 0)
				{
					
					gameover_window.active = true;
					replay_btn.active = false;
					next_btn.active = true;
					PlayerPrefs.SetInt("tounament_status",PlayerPrefs.GetInt("tounament_status") +1);
				}
				else
				{
					gameover_window.active = true;
					replay_btn.active = true;
					next_btn.active = false;
					PlayerPrefs.SetInt("tounament_status",0);
					PlayerPrefs.SetInt("is_tounament_team_set",0);
				}
			}
		}
	}
}
