/*
 * A menu button for match and tournament screens. It uses the same touch-and-mouse handling as
 * mainmenu and dispatches on btn to set flags and load scenes. Its Play_Status action builds a
 * tournament: it draws four distinct opponent indices from 0 to 7, none equal to the player's
 * flag, and stores them as group_t_0 to group_t_3. It then marks the tournament as set at stage 0,
 * shows an ad and opens tounament_2.
 */
using UnityEngine;

public enum play_status {Play_quick_match,Play_Status,Play_Tmatch,Play_Qmatch,Back,New_tounament}

[System.Serializable]
public class play_Match : MonoBehaviour
{
	public Texture2D normal_texture;
	public Texture2D selectr_texture;
	
	public AudioSource btn_sound;
	public play_status btn = play_status.Play_quick_match;
	
	 public GameObject Loaing_window;
	 private GameObject adsObj;
	 
	 /// <summary>
	 /// A static copy of the player's flag index, refreshed in Start and in set_tounament.
	 /// </summary>
	 [System.NonSerialized]
	 public static int flag_player_no;
	 
	 public virtual void Start ()
	 {
	 	adsObj = GameObject.FindWithTag("Ads");
	 	flag_player_no = PlayerPrefs.GetInt("flag_player_no");
	 }
	 
	 public virtual void set_tounament()
	 {
	 	//Select Teams
		int group_t1 =0;
		int group_t2 =0;
		int group_t3 =0;
		int group_t4 =0;
	
		flag_player_no = PlayerPrefs.GetInt("flag_player_no");
		
		//select t1
		group_t1 = Random.Range(0,8);
		// Each pick is redrawn until it differs from the player's index; later loops also exclude
		// earlier picks, so all five indices end up distinct.
		while(flag_player_no == group_t1)
		{
			group_t1 = Random.Range(0,8);
		}
		
		//select t2
		group_t2 = Random.Range(0,8);
		while(flag_player_no == group_t2 || group_t1 == group_t2)
		{
			group_t2 = Random.Range(0,8);
		}
		
		//select t3
		group_t3 = Random.Range(0,8);
		while(flag_player_no == group_t3 || group_t3 == group_t1 || group_t3 == group_t2)
		{
			group_t3 = Random.Range(0,8);
		}
		
		//select t4
		group_t4 = Random.Range(0,8);
		// With eight indices and at most four excluded, at least four values stay open; for
		// example player 3 with picks 5, 0 and 7 leaves 1, 2, 4 and 6 for the last team.
		while(flag_player_no == group_t4 || group_t4 == group_t1 || group_t4 == group_t2 || group_t4 ==group_t3)
		{
			group_t4 = Random.Range(0,8);
		}
		
		//set random
		Debug.Log("  p1="+group_t1+"  p2="+group_t2+"  p3="+group_t3+"  p4="+group_t4+"  "+flag_player_no);
		// Picks are saved in draw order. is_tounament_team_set 1 makes mainmenu route tournament
		// buttons to tounament_2.
		PlayerPrefs.SetInt("group_t_0",group_t1);
		PlayerPrefs.SetInt("group_t_1",group_t2);
		PlayerPrefs.SetInt("group_t_2",group_t3);
		PlayerPrefs.SetInt("group_t_3",group_t4);
		PlayerPrefs.SetInt("is_tounament_team_set",1);
		PlayerPrefs.SetInt("tounament_status",0);
	 }
	
	 public virtual void play_btn_sound()
	 {
	 	if(PlayerPrefs.GetInt("sound")==1)
		btn_sound.Play();
	 }
	 
	 public virtual void Update ()
	 {
	 	if(Input.touchCount >0)
		{	
			for(int x = 0 ; x < Input.touchCount ; x++)
			{	
				Touch touch = Input.GetTouch(x);	
				if(touch.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest (touch.position))
				{
					GetComponent<GUITexture>().texture = selectr_texture;
					play_btn_sound();
				}
				
				if(touch.phase == TouchPhase.Ended)
				{
					if(GetComponent<GUITexture>().HitTest (touch.position) )
						ActionUp();
					GetComponent<GUITexture>().texture = normal_texture;
				}
			}
		}
		
		// Only the Play_quick_match button quits the app on Escape.
		if(btn == play_status.Play_quick_match)
		{
			if(Input.GetKeyDown(KeyCode.Escape))
				Application.Quit();
		}
	 }
	
	 public virtual void OnMouseEnter ()
	 {
	 	if(!IsMobile())
		{
			GetComponent<GUITexture>().texture = selectr_texture;
			play_btn_sound();
		}
	 }
	
	 public virtual void OnMouseExit ()
	 {
	 	if(!IsMobile())
		GetComponent<GUITexture>().texture = normal_texture;
	 }
	
	 public virtual void OnMouseUp ()
	 {
	 	if(!IsMobile())
		ActionUp();
	 }
	 
	 public virtual void ActionUp()
	 {
		switch(btn)
		{
			case play_status.Play_quick_match:
				Loaing_window.active = true;
				Application.LoadLevel("Basket_Match");
				PlayerPrefs.SetInt("is_match_start",1);
			break;
			
			case play_status.Play_Status:
				// adsObj is the Ads-tagged object found in Start, which mainmenu creates and keeps
				// across scene loads.
				adsObj.SendMessage("showAdInit");
				set_tounament();
				Loaing_window.active = true;
				Application.LoadLevel("tounament_2");
			break;
			
			case play_status.Play_Tmatch:
				Loaing_window.active = true;
				// is_tournament is set to 2 for a tournament match and to 0 for a quick match.
				PlayerPrefs.SetInt("is_tournament",2);
				PlayerPrefs.SetInt("is_match_start",1);
				Application.LoadLevel("Basket_Match");
			break;
			
			case play_status.Play_Qmatch:
				Loaing_window.active = true;
				PlayerPrefs.SetInt("is_tournament",0);
				PlayerPrefs.SetInt("is_match_start",1);
				Application.LoadLevel("Basket_Match");
			break;
			
			case play_status.Back : 
				Loaing_window.active = true;
				Application.LoadLevel("mainmenu");
			break;
			
			// Clears the saved team-set flag and the stage, so mainmenu routes tournaments to
			// tounament_1 until set_tounament runs again.
			case play_status.New_tounament:
				PlayerPrefs.SetInt("is_tounament_team_set",0);
				PlayerPrefs.SetInt("tounament_status",0);
				Application.LoadLevel("tounament_1");
			break;
		}
	 }
	 
	 public virtual bool IsMobile() {return Application.platform == RuntimePlatform.Android;}
}
