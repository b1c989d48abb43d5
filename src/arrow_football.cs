/*
 * Drives the arrow buttons of the side-selection screen. Each instance takes one of four modes
 * from btn. A touch or mouse release on it steps the shared player or opponent index through
 * tex_Flag, saves it to PlayerPrefs and shows that flag in gui_Flag. The two indices are static,
 * so every arrow instance reads and writes the same pair, and the stepping methods skip the index
 * the other side holds. When is_move_players is set, ActionUp starts a run-out animation, and
 * Update polls it each frame, swaps the texture and runs the model back in before that side
 * accepts another press.
 */
using UnityEngine;

/// <summary>
/// Chooses which index an instance moves and in which direction; next_player also marks the
/// instance that shows the player flag, starts the music and handles Escape.
/// </summary>
public enum arrow {next_player,back_player,next_oplayer,back_oplayer}
/// <summary>
/// ddefault accepts presses, player_out waits for the run-out clip and player_in waits for the
/// run-in clip.
/// </summary>
public enum player_animation {ddefault,player_in,player_out}
public enum oplayer_animation {oddefault,oplayer_in,oplayer_out}

[System.Serializable]
public class arrow_football : MonoBehaviour{
 public Texture2D normal_texture;
 public Texture2D selectr_texture;
 public AudioSource btn_sound;
 public AudioSource as_Music;
 public arrow btn = arrow.next_player;
 [System.NonSerialized]
 public static int  flag_player_no;
 [System.NonSerialized]
 public static int  flag_oplayer_no;
 public GUITexture gui_Flag;
 public Texture2D[] tex_Flag;
 /// <summary>
 /// ActionUp moves this from ddefault to player_out, and Update moves it on to player_in and back
 /// to ddefault.
 /// </summary>
 private player_animation atn_player = player_animation.ddefault;
 private oplayer_animation atn_oplayer = oplayer_animation.oddefault;
 public Renderer player_rendr;
 public Renderer oplayer_rendr;
 public Texture[] players_tex;  
 public Texture[] uniformWhite;
 public Texture[] uniformBlack;
 public bool is_tounament;
 public bool is_move_players = true;
 
 public GUITexture arrow_back;
 public GUITexture arrow_next;

  /// <summary>
  /// Found by name in Start. The cylinders carry the in/out clips and the y rotation, and the model
  /// objects play the running and idle clips.
  /// </summary>
  private GameObject cylnder_player;
  private GameObject cylnder_oplayer;

  private GameObject model_player;
  private GameObject model_oplayer;

 /// <summary>
 /// Random.Range with int bounds returns 0 to 4, so r &gt; 1 picks the white uniform for 2, 3 or 4
 /// (three chances in five) and the black one for 0 or 1. textureIndex must be valid in both
 /// uniform arrays.
 /// </summary>
 public virtual void  setRandomTexture ( int textureIndex ,   Renderer changeRenderer  ){
	int r = Random.Range(0, 5);
	if (r>1){
		changeRenderer.material.mainTexture=uniformWhite[textureIndex];
	} else{
		changeRenderer.material.mainTexture=uniformBlack[textureIndex];
	}
}
 
 public virtual void  Start (){
  cylnder_player = GameObject.Find("model_player");
  cylnder_oplayer  = GameObject.Find("model_opponent");

  model_player  = GameObject.Find("ch_player");
  model_oplayer  = GameObject.Find("ch_oplayer");
  // PlayerPrefs.GetInt returns 0 when no key is stored, so on a first run both sides start at
  // index 0.
  flag_player_no = PlayerPrefs.GetInt("flag_player_no");
  flag_oplayer_no = PlayerPrefs.GetInt("flag_oplayer_no");

//if its a Tournament than no need to pick opponent's flag
   if ( is_tounament ==true)
   {     
    setRandomTexture (flag_player_no,player_rendr);
    // In a tournament the opponent index is set to 20 in memory only and is not saved. The
    // player-side skip checks then compare against 20.
    flag_oplayer_no =20;

   }
  else
  {
     setRandomTexture (flag_player_no,player_rendr);
        setRandomTexture (flag_oplayer_no,oplayer_rendr);
        // Only the next_oplayer instance writes the opponent flag into gui_Flag.
        if(btn==arrow.next_oplayer)
             gui_Flag.texture =tex_Flag[flag_oplayer_no];
  }

// if its a select player menu
       if(btn==arrow.next_player)
       {
       // This runs in both modes. Only the next_player instance shows the player flag, and it
       // starts the music only when the sound setting is 1.
       gui_Flag.texture =tex_Flag[flag_player_no];     
        if (PlayerPrefs.GetInt("sound") ==1)        
     as_Music.Play();
       }

 }
 
 public virtual void  play_btn_sound (){
 
 if (PlayerPrefs.GetInt("sound") ==1)
       btn_sound.Play();
 }
 
 public virtual void  Update (){
  //TouchScreen
   if (Input.touchCount > 0){
		for (int i= 0;i < Input.touchCount; ++i){              
          Touch touch = Input.GetTouch(i);       
             if ( touch.phase == TouchPhase.Began &&  GetComponent< GUITexture > ().HitTest(touch.position)){
                  GetComponent< GUITexture > ().texture =	selectr_texture;	
                  play_btn_sound();				
							}
				// Every touch that ends restores the normal texture, on or off the button, but
				// only one that ends over the button calls ActionUp.
				if ( touch.phase == TouchPhase.Ended ) {
                   if( GetComponent< GUITexture > ().HitTest(touch.position)){                                          
                       ActionUp();
                    
                  }       
                  	GetComponent< GUITexture > ().texture = normal_texture;					
                  }
                }
			    }
  
  switch(atn_player){
	  
     case player_animation.ddefault:
      break;
      
     case player_animation.player_in:
        
           // Once the run-in clip has stopped, the cylinder turns back to y = 0 and the model
           // idles. The state returns to ddefault, so ActionUp accepts the next press.
           if(cylnder_player.GetComponent< Animation > ().IsPlaying("in_player") == false){
             
             atn_player = player_animation.ddefault; 
            
       
             // Quaternion is a struct, so the angles are edited on a copy and then assigned back
             // to the transform.
             Quaternion myAngle = cylnder_player.transform.rotation; 
             Vector3 tempAngles = myAngle.eulerAngles; 
             tempAngles.y = 0;          
             myAngle.eulerAngles = tempAngles; 
             cylnder_player.transform.rotation = myAngle; 
            
             model_player.GetComponent< Animation > ().Play("reposo"); 
            
           } 	
      break;
      
            case player_animation.player_out:
      
      if(cylnder_player.GetComponent< Animation > ().IsPlaying("out_player") == false){
        
             // By now ActionUp has already changed the index, so this applies the players_tex
             // entry for the new selection. The cylinder is then turned to y = -90 and the run-in
             // clip plays.
             player_rendr.material.mainTexture = players_tex[flag_player_no];
            
             atn_player = player_animation.player_in; 
            
           
             Quaternion myAngle1 = cylnder_player.transform.rotation; 
             Vector3 tempAngles1 = myAngle1.eulerAngles; 
             tempAngles1.y = -90;          
             myAngle1.eulerAngles = tempAngles1; 
             cylnder_player.transform.rotation = myAngle1; 
           
             cylnder_player.GetComponent< Animation > ().Play("in_player"); 
             model_player.GetComponent< Animation > ().Play("corriendo"); 
            
           } 
      break;
  
  }	
  

  
 switch(atn_oplayer){
	  
     case oplayer_animation.oddefault:
      break;
      
     case oplayer_animation.oplayer_in:
        
           if(cylnder_oplayer.GetComponent< Animation > ().IsPlaying("in_opponent") == false){
             
             atn_oplayer = oplayer_animation.oddefault; 
           
             Quaternion myAngle = cylnder_oplayer.transform.rotation; 
             Vector3 tempAngles = myAngle.eulerAngles; 
             tempAngles.y = 0;          
             myAngle.eulerAngles = tempAngles; 
             cylnder_oplayer.transform.rotation = myAngle; 
            
             model_oplayer.GetComponent< Animation > ().Play("reposo"); 
            
           } 	
      break;
      
      case oplayer_animation.oplayer_out:
      
      if(cylnder_oplayer.GetComponent< Animation > ().IsPlaying("out_opponent") == false){
         
             // Same sequence as the player side, except that the run-in starts from y = 90.
             oplayer_rendr.material.mainTexture = players_tex[flag_oplayer_no];        
        
             atn_oplayer = oplayer_animation.oplayer_in; 
       
            
             Quaternion myAngle1 = cylnder_oplayer.transform.rotation; 
             Vector3 tempAngles1 = myAngle1.eulerAngles; 
             tempAngles1.y = 90;          
             myAngle1.eulerAngles = tempAngles1; 
             cylnder_oplayer.transform.rotation = myAngle1; 
            
             cylnder_oplayer.GetComponent< Animation > ().Play("in_opponent"); 
             model_oplayer.GetComponent< Animation > ().Play("corriendo"); 
            
           } 
      break;
  
  }	
  
//show esc if back to main menu if  player in player selection 
	if(btn == arrow.next_player){
     // IsMobile is true only on Android, so Escape returns to mainmenu only there and only from
     // the next_player instance.
     if (IsMobile())
	 if (Input.GetKeyDown (KeyCode.Escape)) {
		Application.LoadLevel("mainmenu");
	    }
  }
	
 }
 
 public virtual void  OnMouseEnter (){
  if(IsMobile()==false)
     play_btn_sound(); 
  // The highlight texture and the 1.2 scale apply on every platform; only the sound is skipped on
  // Android, where the touch loop plays it.
  GetComponent< GUITexture > ().texture =  selectr_texture;
  GetComponent< GUITexture > ().transform.localScale = new Vector3(1.2f,1.2f,1.2f);
 }
 
 public virtual void  OnMouseExit (){
 if(IsMobile()==false)
    GetComponent< GUITexture > ().texture = normal_texture;
     // This line is not under the if, so the 1.1 scale is set on every platform; only the texture
     // reset depends on IsMobile.
     GetComponent< GUITexture > ().transform.localScale = new Vector3(1.1f,1.1f,1.1f);
 }
 
 public virtual void  OnMouseUp (){
 // On Android, presses reach ActionUp only through the touch loop in Update.
 if(IsMobile()==false) 
    ActionUp();
 }
 
/// <summary>
/// Steps up by one, or by two when the next index belongs to the opponent. With 10 flags, player 3
/// and opponent 4 gives 5. With player 8 and opponent 9, the skip would pass the last index, so the
/// index stays 8. The index is saved and shown even when it does not change.
/// </summary>
public virtual void  next_player (){

	if (flag_player_no < tex_Flag.Length-1)
  { 
	  if(flag_player_no+1!=flag_oplayer_no)
	  flag_player_no =flag_player_no+1;
	  else
	  {
		  if(flag_player_no+1!=tex_Flag.Length-1)
		 flag_player_no =flag_player_no+2; 
	  }
	 }
 PlayerPrefs.SetInt("flag_player_no", flag_player_no);	 
 gui_Flag.texture =tex_Flag[flag_player_no];
}
 
public virtual void  back_player (){

// This mirrors next_player. With opponent 4, player 5 becomes 3; with opponent 0, player 1 stays
// at 1, so the index never drops below 0.
if (flag_player_no > 0)
  { 
      if(flag_player_no-1!=flag_oplayer_no)
	  flag_player_no =flag_player_no-1; 
	  else
	  {
		  if(flag_player_no-1!=0)
		    flag_player_no =flag_player_no-2;
	   }
  }
PlayerPrefs.SetInt("flag_player_no", flag_player_no);	 
gui_Flag.texture =tex_Flag[flag_player_no];
}
 
public virtual void  next_opponent (){
	// Same stepping as next_player, applied to the opponent index and skipping the player's index.
	if (flag_oplayer_no < tex_Flag.Length-1)
   { 
	   if(flag_oplayer_no+1!=flag_player_no)
	  flag_oplayer_no =flag_oplayer_no+1; 
	  
	  else
	  {
	    if(flag_oplayer_no+1!=tex_Flag.Length-1)
		  flag_oplayer_no =flag_oplayer_no+2; 
	  }
	}
PlayerPrefs.SetInt("flag_oplayer_no", flag_oplayer_no);	
gui_Flag.texture =tex_Flag[flag_oplayer_no];
}
 
public virtual void  back_opponent (){
// Mirror of back_player for the opponent index.
if (flag_oplayer_no > 0)
   { 
       if(flag_oplayer_no-1!=flag_player_no)
	   {
	     flag_oplayer_no =flag_oplayer_no-1; 
	   } 
	  else
	  {
		  if(flag_oplayer_no-1!=0)
		     flag_oplayer_no =flag_oplayer_no-2; 
	  }
	}
PlayerPrefs.SetInt("flag_oplayer_no", flag_oplayer_no);	
gui_Flag.texture =tex_Flag[flag_oplayer_no];
}
 
/// <summary>
/// Dispatches on btn. A press is ignored while that side's state is not ddefault, or when the index
/// is already at the end it would move toward.
/// </summary>
public virtual void ActionUp(){
		switch(btn){			
			case arrow.next_player:	
            
            if(atn_player == player_animation.ddefault){
              if (flag_player_no < tex_Flag.Length-1)
            {							
			 if (is_move_players == true){ 
          
			   atn_player = player_animation.player_out; 
         
        
               Quaternion myAngle = cylnder_player.transform.rotation; 
               Vector3 tempAngles = myAngle.eulerAngles; 
               // The cylinder faces out at y = 90 for the player and at 270 for the opponent
               // before the run-out clip starts.
               tempAngles.y = 90;          
               myAngle.eulerAngles = tempAngles; 
               cylnder_player.transform.rotation = myAngle; 
               cylnder_player.GetComponent< Animation > ().Play("out_player"); 
               model_player.GetComponent< Animation > ().Play("corriendo"); 
               // The index changes at once. Update applies the matching players_tex texture only
               // after the run-out clip ends.
               next_player();                          
              }
              else
              { 
               next_player();    
               // Without the animation, each step picks a fresh random uniform colour straight
               // away.
               setRandomTexture(flag_player_no,player_rendr);
              }                            
		    }
         }                          
			break;
			  			  
			case arrow.back_player:	
            	
              if(atn_player == player_animation.ddefault){
                 if (flag_player_no > 0){	
             if (is_move_players == true){              
			   atn_player = player_animation.player_out; 
   
           
               Quaternion myAngle = cylnder_player.transform.rotation; 
               Vector3 tempAngles = myAngle.eulerAngles; 
               tempAngles.y = 90;          
               myAngle.eulerAngles = tempAngles; 
               cylnder_player.transform.rotation = myAngle; 
               cylnder_player.GetComponent< Animation > ().Play("out_player"); 
               model_player.GetComponent< Animation > ().Play("corriendo"); 
               back_player();
                
              }
              else
              { 
               back_player();    
                 setRandomTexture(flag_player_no,player_rendr);
              }         
		  }
        }                                         
			break;			
			
			case arrow.next_oplayer:	
            	   
             	
             if(atn_oplayer == oplayer_animation.oddefault){
             if (flag_oplayer_no < tex_Flag.Length-1)
			  {
				if (is_move_players == true){
              
			    atn_oplayer = oplayer_animation.oplayer_out; 
     
               
                Quaternion myAngle = cylnder_oplayer.transform.rotation; 
                Vector3 tempAngles = myAngle.eulerAngles; 
                tempAngles.y = 270;          
                myAngle.eulerAngles = tempAngles; 
                cylnder_oplayer.transform.rotation = myAngle; 
                cylnder_oplayer.GetComponent< Animation > ().Play("out_opponent"); 
                model_oplayer.GetComponent< Animation > ().Play("corriendo"); 

                 next_opponent();                   
               
			   }
              else
              {              
                 next_opponent();                    
                 setRandomTexture(flag_oplayer_no,oplayer_rendr);
              }   
			  }
            }                    
			break;
			
			case arrow.back_oplayer:	
			
             if(atn_oplayer == oplayer_animation.oddefault){
			 if (flag_oplayer_no > 0)
			  {
				if (is_move_players == true){
				   
			    atn_oplayer = oplayer_animation.oplayer_out; 
            
                
                Quaternion myAngle = cylnder_oplayer.transform.rotation; 
                Vector3 tempAngles = myAngle.eulerAngles; 
                tempAngles.y = 270;          
                myAngle.eulerAngles = tempAngles; 
                cylnder_oplayer.transform.rotation = myAngle; 
                cylnder_oplayer.GetComponent< Animation > ().Play("out_opponent"); 
                model_oplayer.GetComponent< Animation > ().Play("corriendo"); 
              
                 back_opponent();  
			   }
              else
              { 
                 back_opponent();     
                 setRandomTexture(flag_oplayer_no,oplayer_rendr);
              }
			  }
			 }   		
			break;
		}		
	}
 
 /// <summary>
 /// Only Android counts as mobile; every other platform uses the mouse-event path.
 /// </summary>
 public virtual bool  IsMobile (){
              return Application.platform == RuntimePlatform.Android;
 }
}
