/*
 * Handles the main-menu buttons. Each instance's btnType decides whether a release opens the play
 * window, opens the shop window or quits. Releases come from mouse events off Android and from the
 * touch loop on Android. btns_texture[0] is the normal image and [1] the highlighted one.
 */
using UnityEngine;

[System.Serializable]
public class btns_mainmenu : MonoBehaviour{
 public string btnType;
 [System.NonSerialized]
 public static string ClickOnButtns;
 public Texture2D[] btns_texture;
 public GUITexture btns_gui;
 public AudioClip ButtonClickSound;
 public GameObject mainmenu_window;
 public GameObject playmenu_window;
 public GameObject shop_window;

	public virtual void  OnMouseEnter (){
        // The sound plays on hover on every platform when the setting is 1; only the highlight is
        // skipped on Android.
        if ( PlayerPrefs.GetInt("sound")  == 1)
		  GetComponent< AudioSource > ().PlayOneShot(ButtonClickSound);
         
        if(IsMobile()==false)
	       btns_gui.texture = btns_texture[1];
  }
  
  public virtual void  OnMouseExit (){
  if(IsMobile()==false)
      btns_gui.texture = btns_texture[0];
 }
 
 public virtual void  OnMouseUp (){
  if(IsMobile()==false)
    btns_action();
 }
 
 public virtual void  Start (){
   // On the first run the marker reads 0, so sound is switched on once, and the stored marker
   // keeps this from repeating.
   if (PlayerPrefs.GetInt("is_first_time_game_star")  == 0){
   PlayerPrefs.SetInt("is_first_time_game_star",1) ;
   PlayerPrefs.SetInt("sound",1) ;
   }
 }  	
  
 /// <summary>
 /// A btnType other than these three does nothing. A window switch deactivates mainmenu_window and
 /// activates the target window.
 /// </summary>
 public virtual void  btns_action (){
			if(btnType == "play"){
			  mainmenu_window.active =false;
			  playmenu_window.active =true;
			}			
			else if(btnType == "shop"){
			  mainmenu_window.active =false;
			  shop_window.active =true;
			}			
			else if(btnType == "quit"){
			Application.Quit();
			Debug.Log ("quit");
			}
	}
	
 public virtual void  Update (){
  //TouchScreen
   if (Input.touchCount > 0){
		for (int i= 0;i < Input.touchCount; ++i){              
          Touch touch = Input.GetTouch(i);
             
             if ( touch.phase == TouchPhase.Began &&  GetComponent< GUITexture > ().HitTest(touch.position)){
              
               if ( PlayerPrefs.GetInt("sound")  == 1)
                GetComponent< AudioSource > ().PlayOneShot(ButtonClickSound);
                btns_gui.texture = btns_texture[1];						
							}
				
			if ( touch.phase == TouchPhase.Ended ) {
                   if(GetComponent< GUITexture > ().HitTest(touch.position)){                                 
                     btns_action();                   
                  }
                  btns_gui.texture = btns_texture[0];						
                  }
                }
			    }
  
  // Every instance checks Escape on every platform and quits the application.
  if (Input.GetKeyDown (KeyCode.Escape)) {
		Application.Quit();
	}
  
 }
 
 public virtual bool  IsMobile (){
              return Application.platform == RuntimePlatform.Android;
 }
}
