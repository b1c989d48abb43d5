/*
 * Drives one main-menu button. Touch on Android, or the mouse elsewhere, swaps the normal and
 * selected textures and plays a click, and a release over the button runs the action chosen by
 * btn. Actions write match flags to PlayerPrefs and load a scene behind the loading window, open a
 * store page, show help, or ask Share_game to share. Start ensures one persistent Ads object,
 * seeds first-run preferences and plays the intro slide-in animations.
 */
using UnityEngine;
using System.Collections;

public enum Status {Quick_Match,Play_quick_match,Play_tounament,Tournament,Back,New_tounament,Setting,Rating,MoreGames,Helps,Share}


[System.Serializable]
public class mainmenu : MonoBehaviour
{
	public Texture2D normal_texture;
	public Texture2D selectr_texture;
	
	public AudioSource as_click;
	public AudioSource as_swipe;
	public AudioSource as_Music;
	
	/// <summary>
	/// Set per button in the Inspector; it selects the ActionUp branch, whether the intro runs and
	/// whether Escape quits.
	/// </summary>
	public Status btn = Status.Play_quick_match;
	/// <summary>
	/// Static, so every menu button shares it; once set, desktop clicks are ignored until reset
	/// clears it.
	/// </summary>
	[System.NonSerialized]
	public static bool is_btn_press = false;
	public GameObject Loaing_window;
	public bool is_show_admobads = true;
	
	public GameObject AdsObject;
	private GameObject _adsObj;
	public GameObject Help_window;
	
	/// <summary>
	/// Reuses an object tagged Ads if one exists, otherwise instantiates AdsObject and keeps it
	/// across scene loads, so returning to the menu does not add a second copy.
	/// </summary>
	public virtual void Start ()
	{
		//Ads
		if(GameObject.FindWithTag("Ads"))
			_adsObj  = GameObject.FindWithTag("Ads");
		else
		{
			_adsObj = Instantiate(AdsObject);
			DontDestroyOnLoad(_adsObj);
		}
		//Ads End
		
		is_btn_press = false;
		PlayerPrefs.SetInt("is_match_start",1);
		
		// A missing player flag means first run, so player flag 0, opponent flag 2 and sound on
		// become the defaults.
		if(!PlayerPrefs.HasKey("flag_player_no"))
		{
			PlayerPrefs.SetInt("flag_player_no",0);
			PlayerPrefs.SetInt("flag_oplayer_no",2);
			PlayerPrefs.SetInt("sound",1);
		}
		StartCoroutine(btn_animtions());
	}

	public virtual void play_as_click()
	{
		if(PlayerPrefs.GetInt("sound")==1)
			as_click.Play();
	}
	
	public virtual void Update ()
	{
		// Every touch is checked. A touch that begins on the button highlights it, and any touch
		// that ends restores the normal texture, running ActionUp only if it ended over the
		// button.
		if(Input.touchCount >0)
		{	
			for(int x = 0 ; x < Input.touchCount ; x++)
			{	
				Touch touch = Input.GetTouch(x);	
				if(touch.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest (touch.position))
				{
					GetComponent<GUITexture>().texture = selectr_texture;
					play_as_click();
				}
				
				if(touch.phase == TouchPhase.Ended)
				{
					if(GetComponent<GUITexture>().HitTest (touch.position) )
						ActionUp();
					GetComponent<GUITexture>().texture = normal_texture;
				}
			}
		}
		
		// Escape quits the app only through the button whose btn is Rating.
		if(btn== Status.Rating)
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
			play_as_click();
		}
	 }
	
	 public virtual void OnMouseExit ()
	 {
	 	if(!IsMobile())
		GetComponent<GUITexture>().texture = normal_texture;
	 }
	
	 public virtual void OnMouseUp ()
	 {
	 	// Touch releases go through Update instead; is_btn_press blocks repeat clicks once a scene
	 	// load or the help window has started.
	 	if(!is_btn_press)
		{
			if(!IsMobile())
				ActionUp();
		}
	 }
	 
	 public virtual void ActionUp()
	 {
		switch(btn)
		{
			case Status.Quick_Match:
				
			
				PlayerPrefs.SetInt("is_Quickmatch",1);
				is_btn_press = true;
				Loaing_window.active = true;
				Application.LoadLevel("Quickplay");
			break;
			
			case Status.Play_quick_match:
					
				is_btn_press = true;
				PlayerPrefs.SetInt("is_match_start",1);
				PlayerPrefs.SetInt("is_Quickmatch",1);
				Loaing_window.active = true;
				Application.LoadLevel("Basket_Match");
			break;
			
			case Status.Play_tounament:
				is_btn_press = true;
				PlayerPrefs.SetInt("is_match_start",1);
				Loaing_window.active = true;
				PlayerPrefs.SetInt("is_Quickmatch",0);
				// 0 sends the player to tounament_1 and any other value to tounament_2;
				// play_Match.set_tounament writes 1 here.
				if(PlayerPrefs.GetInt("is_tounament_team_set")==0)
					Application.LoadLevel("tounament_1");
				else
					Application.LoadLevel("tounament_2");
			break;
		
			case Status.Tournament:
				is_btn_press = true;
				PlayerPrefs.SetInt("is_Quickmatch",0);
				PlayerPrefs.SetInt("is_match_start",1);
				Loaing_window.active = true;
				if(PlayerPrefs.GetInt("is_tounament_team_set")==0)
					Application.LoadLevel("tounament_1");
				else
					Application.LoadLevel("tounament_2");
					
			break;
			
			case Status.Back:
				Loaing_window.active = true;
				Application.LoadLevel("mainmenu");
			break;
			
			case Status.New_tounament:
				is_btn_press = true;
				Loaing_window.active = true;
				Application.LoadLevel("shop_football");
			break;
			
			case Status.Setting:
				is_btn_press = true;
				Loaing_window.active = true;
				Application.LoadLevel("setting");
			break;
			
			case Status.Rating:
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.real.basketball.slam.dunk.games");
			break;
			
			case Status.MoreGames:
				Application.OpenURL("https://play.google.com/store/apps/developer?id=&hl=en");
			break;
			
			case Status.Helps:
				is_btn_press =true;
				Help_window.active = true;
			break;
			
			case Status.Share:
				GameObject.Find("Share_game").SendMessage("share_data");
			break;
		}
	 }
	 
	 public virtual IEnumerator btn_animtions()
	 {
	 	if(btn == Status.Quick_Match || btn == Status.Tournament || btn == Status.Setting)
		{
			GameObject.Find("mainmenu/abtn_QuickPlay").GetComponent<Animation>().Play("in_quickplay");
			GameObject.Find("mainmenu/abtn_tournament").GetComponent<Animation>().Play("in_tournament");
			GameObject.Find("mainmenu/abtn_setting").GetComponent<Animation>().Play("in_setting");
			
			// The three swipe sounds land 0.3, 0.7 and 1.0 seconds after the coroutine starts.
			if(PlayerPrefs.GetInt("sound")==1)
			{
				yield return new WaitForSeconds(0.3f);
				as_swipe.Play();
			
				yield return new WaitForSeconds(0.4f);
				as_swipe.Play();
				
				yield return new WaitForSeconds(0.3f);
				as_swipe.Play();
			}
			
		}
	 }
	 
	 /// <summary>
	 /// Android counts as mobile; every other platform, iOS included, uses the mouse handlers.
	 /// </summary>
	 public virtual bool IsMobile() {return Application.platform == RuntimePlatform.Android;}
	
	 /// <summary>
	 /// Waits half a second, then clears the shared press lock.
	 /// </summary>
	 public virtual IEnumerator reset()
	 {
	 	yield return new WaitForSeconds(0.5f);
		is_btn_press = false;
	 }
}
