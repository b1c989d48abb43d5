/*
 * Handles one in-game button by type. Touch on Android, or the mouse elsewhere, highlights it,
 * plays a sound and runs ActionUp on release. Pause and Resume toggle window_owned and
 * Time.timeScale. The other actions restore timeScale to 1, write match flags to PlayerPrefs and
 * load a scene, and Mainmenu also asks the persistent Ads object to show an ad.
 */
using UnityEngine;

public enum pause_status{Resume,Pause,Mainmenu,Next,Next_half,Replay}

[System.Serializable]
public class pause : MonoBehaviour
{
	public Texture2D normal_texture;
	public Texture2D selectr_texture;
	
	public AudioSource btn_sound;
	public AudioSource as_Music; 
	public pause_status btn = pause_status.Resume;
	
	public GameObject window_owned;
	private GameObject adsObj;
	/// <summary>
	/// Finds the Ads-tagged object that mainmenu keeps alive; the Pause-type button also starts the
	/// music when sound is on.
	/// </summary>
	public virtual void Start ()
	{
		//Get Ads
		adsObj = GameObject.FindWithTag("Ads");
		//end Get Ads
		
		if(btn == pause_status.Pause)
		{
			if(PlayerPrefs.GetInt("sound")==1)
				as_Music.Play();
		}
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
				
				// There is no press lock here, so every touch that ends over the button runs
				// ActionUp.
				if(touch.phase == TouchPhase.Ended)
				{
					if(GetComponent<GUITexture>().HitTest (touch.position) )
						ActionUp();
					GetComponent<GUITexture>().texture = normal_texture;
				}
			}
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
	 	if(!IsMobile())ActionUp();
	 }
	 
	 public virtual void ActionUp()
	 {
		switch(btn)
		{
			case pause_status.Resume:
				Time.timeScale = 1;
				window_owned.active = false;
			break;
			
			case pause_status.Pause:
				// Pausing is refused once is_game_over is nonzero.
				if(PlayerPrefs.GetInt("is_game_over")==0)
				{
					window_owned.active = true;
					Time.timeScale = 0;
				}
			break;
			
			case pause_status.Mainmenu : 
				adsObj.SendMessage("showAdInit");
				PlayerPrefs.SetInt("is_match_start",1);
				// timeScale is set back to 1 before each scene load, because Time.timeScale is
				// global and a paused 0 would otherwise carry into the next scene.
				Time.timeScale = 1;
				Application.LoadLevel("mainmenu");
			break;
			
			case pause_status.Next:
				Time.timeScale = 1;
				PlayerPrefs.SetInt("is_match_start",1);
				Application.LoadLevel("mainmenu");
				
			break;
			
			case pause_status.Next_half:
				
				PlayerPrefs.SetInt("is_game_over",0);
				Time.timeScale = 1;
				// Writes is_match_start 0, unlike every other branch in this switch, which writes
				// 1.
				PlayerPrefs.SetInt("is_match_start",0);
				Application.LoadLevel("Basket_Match");
				
			break;
			
			case pause_status.Replay:
				if(PlayerPrefs.GetInt("is_Quickmatch")== 1)
				{
					Time.timeScale = 1;
					PlayerPrefs.SetInt("is_match_start",1);
					Application.LoadLevel("Basket_Match");
				}
				else
				{
					Time.timeScale = 1;
					PlayerPrefs.SetInt("is_match_start",1);
					Application.LoadLevel("tounament_1");
				}
				
				// Both scores are reset to 0 on either replay path.
				PlayerPrefs.SetInt("score_player",0);
				PlayerPrefs.SetInt("score_opponent",0);
				
			break;
		}
	}
	
	 public virtual bool IsMobile() {return Application.platform == RuntimePlatform.Android;}
}
