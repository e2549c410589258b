using System;
using UnityEngine;

/// <summary>
/// Immediate-mode menu. OnGUI shows loading, help or the main screen, in that priority.
/// </summary>
[Serializable]
public class MenueScript : MonoBehaviour
{
	//This is our menue Script
	
	public Texture2D BG; //The background of the menue TEXT
	public Texture2D HelpTexture;

	//Some Rectangles 
	private  Rect HelpRect;//HelpRectangle
	private  Rect MoreRect;
	private   Rect SoundRect;
	private  Rect PlayRect;
	private  Rect BackRect;
	//this is the HelpMenue Rect
	private  Rect HelpMenueRect ;//the HelpMenue Rect

	
	//Buttons
	public GUIStyle MoreButtonStyle;
	public GUIStyle PlayButtonStyle ;//the play Button
	public GUIStyle SoundButtonStyle;//the sound Button
	public GUIStyle HelpButtonStyle;//the Help Button
	public GUIStyle BackButtonStyle;//the Back Button
	public GUIStyle SoundOfButtonStyle;
	
	//Textur3s
	public Texture2D sound_ON_Tex;//this is the background of the sound button
	public Texture2D Sound_OFF_Tex;//this is the background of the sound button
	public GUIStyle soundButton;	//the style of sounBbutton

	private bool soundOn=true;
	public AudioSource music;
	
	
	public Texture2D LoadingTex;//LoadingTex texture 
	private bool isLoading;
	public GUIStyle LabelStyle;//the loading text style
	

	public AudioClip bgMusic; //The music of the menue
	//
	public int w;//w from the width of sceen
	public int h;//h from the height of sceen
	public bool isHelp;//help
	
	
	//some booleans
	public bool isSoundOf;//the sound control

	public virtual void Start()
	{
		
		//get the width and height of the screen
		w=Screen.width;
		h=Screen.height;
		
		//All menue objects should be linked to its position/postion

		//rect of helpp btb
		HelpRect = new Rect (w*0.55f,h*0.85f,w*0.078f,h*0.14f);
		//rect of helppMenue btb
		HelpMenueRect = new Rect (0,0,w,h);
		
		//rect of more btb
		MoreRect = new Rect (w*0.44f,h*0.85f,w*0.078f,h*0.14f);
		//rect of Sound btb
		SoundRect = new Rect (w*0.33f,h*0.85f,w*0.078f,h*0.14f);
		//rect of play btb
		PlayRect = new Rect (w*0.72f , h*0.38f, w*0.23f,h*0.46f);//PlayRect
		//rect of back btb
		BackRect = new Rect (w*0.05f , h*0.07f, w*0.12f,h*0.09f);
		

		
		// Flushes any preferences a level saved.
		PlayerPrefs.Save();
		
		
		print ("audio name : "+GetComponent<AudioSource>().clip);
		
		// AudioListener.pause outlives scenes. The first OnGUI pass then reapplies the saved sound
		// choice.
		AudioListener.pause=false;
		
		
		// timeScale outlives scenes, so a level left paused at 0 would freeze the menu without
		// this.
		Time.timeScale=1;

		
	}
	
	/// <summary>
	/// Runs before the first OnGUI so the toggle starts from the saved choice. Any stored value but
	/// "true" turns the sound off.
	/// </summary>
	public virtual void Awake()
	{
		//to check if the user make the background turn off
			//in the game menu we sow what setting did he/she do before
		if (PlayerPrefs.GetString("SOUND", "true") == "true"){
			soundOn = true;
			}
		else{
			soundOn = false;
			}
 
		
	}
	
	//#########################LOOPS OF EVENTS
	public virtual void Update()
	{
		// Application.Quit does nothing in the editor.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
					
			
			PlayerPrefs.SetInt("Exit",1);
		}
		
	
		
	}
	
	
	public virtual void OnGUI()
	{
		
		
		//the loading text makes us to see it as loading from the another scene to our game menue-screen
		if(isLoading)
			showLoading();
		//the HelpMenue to show us its page
		else if(isHelp)
			ShowHelpMenue();
		//the Main Menue to show us its objects
		else
		{
			
			// BG
			GUI.DrawTexture(new Rect(0, 0, w, h), BG);
			
			if(!isHelp) //<-- if not on help menu
			{
				//When u clck on help
				if( GUI.Button(HelpRect, string.Empty, HelpButtonStyle))
				{
					print("Help is Clicked");
					isHelp=true;
					
				
					
				}
				//when u click on more
				if( GUI.Button(MoreRect, string.Empty, MoreButtonStyle))
				{

					Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
				}


				//when you click on the sound button

				soundOn = GUI.Toggle (SoundRect, soundOn, string.Empty, soundButton);
				//if u check it 
				if( soundOn) {
					//noooormal style  
					soundButton.normal.background = sound_ON_Tex;
					// Runs on every GUI event, so the saved value and listener pause always follow
					// the toggle.
					PlayerPrefs.SetString ("SOUND", "true");
					PlayerPrefs.Save();
					//turn on the sound 
					AudioListener.pause=false;
				
				}
				else{

					soundButton.normal.background = Sound_OFF_Tex;
					PlayerPrefs.SetString ("SOUND", "false");
					PlayerPrefs.Save();
					//turn off the sound 
					AudioListener.pause=true;
					}


			
				//when u click on play button
				if( GUI.Button(PlayRect, string.Empty, PlayButtonStyle))
				{		//load the mission menue
					// Scene index 1 is the mission screen. isLoading makes the following OnGUI
					// calls draw the loading page until the switch.
					Application.LoadLevel(1);
						print("Hello World");
						isLoading=true;

				}

			}
			
		}


	}
	


	public virtual void  ShowHelpMenue (){
		//to show the Help Menue
		// BG
		
		GUI.DrawTexture (HelpMenueRect, HelpTexture);
		
		
		// Clearing isHelp shows the main menu on the next GUI pass.
		if (GUI.Button (BackRect ,string.Empty, BackButtonStyle)) {
			
			isHelp = false;
		
			
		}
	}
	
	public virtual void  showLoading (){
		//this function after we click on button should shows the objects.
		
			// BG
		GUI.DrawTexture(new Rect(0, 0, w, h), LoadingTex);
		// The label is centred at 40% by 20% of the screen. At 1280x720 it is 512x144 at
		// (384,288).
		GUI.Label(new Rect((0.5f*w)-0.4f*w*0.5f,(0.5f*h)-0.2f*h*0.5f,0.4f*w,0.2f*h),"Loading...",LabelStyle);
		
	}
		
		
	
	
	public virtual void Main (){}
	
}
