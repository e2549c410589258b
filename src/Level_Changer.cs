/*
 * Detects when this object reaches a parking sign, then freezes time and shows a level-complete
 * panel with restart, menu and next buttons. Start loads the button and panel textures from
 * Resources into the three GUIStyles and sizes the panel from the screen. Update tests each frame
 * whether the object's x and z lie inside a square around the parking position. The static
 * collisionD flag it sets is read by OnGUI, which stops time and draws the panel through closeGUI.
 * Each button sets the time scale back to 1 before loading a scene.
 */
using System;
using UnityEngine;

[Serializable]
public class Level_Changer : MonoBehaviour
{


	public Vector3 busPos;
	public Transform parkSign;
	public Vector3 parkPos ;
	public int Level_No;

	//this is for fadeout
	public Texture2D LCTex;
	public Texture2D Restartbtn;
	public Texture2D Menubtn;
	public Texture2D RestartbtnOn;
	public Texture2D MenubtnOn;
	public Texture2D Nextbtn;
	public Texture2D NextbtnOn;
	
	public static bool collisionD = false;
	public  Rect btn11Pos;
	public  Rect btn22Pos;
	public  Rect btn33Pos;
	public  Rect FailedRect;
	public GUIStyle btn11; 
	public GUIStyle btn22;
	public GUIStyle btn33;
	
	private bool ShowAds = false ;
	
	
	public virtual void Start (){
		ShowAds =false;
		collisionD =false;
		// parkSign must be assigned. The target position is read only once, here, so moving the
		// sign later changes nothing.
		parkPos=parkSign.transform.position;//recover the end of game

		//TEX INT
		Nextbtn= Resources.Load("Next") as Texture2D;
		NextbtnOn= Resources.Load("NextOn") as Texture2D;
		
		Restartbtn= Resources.Load("Restart") as Texture2D;
		Menubtn= Resources.Load("Menu") as Texture2D;
		RestartbtnOn= Resources.Load("RestartOn") as Texture2D;
		MenubtnOn= Resources.Load("MenuOn") as Texture2D;
		
		LCTex = Resources.Load("f_LevelC") as Texture2D;
		
		//btn1 style
		btn11.normal.background=Restartbtn;
		btn11.hover.background=RestartbtnOn;
		btn11.active.background=RestartbtnOn;
		
		//Btn2
		btn22.normal.background=Menubtn;
		btn22.hover.background=MenubtnOn;
		btn22.active.background=MenubtnOn;
		
		//Btn3
		btn33.normal.background=Nextbtn;
		btn33.hover.background=NextbtnOn;
		btn33.active.background=NextbtnOn;
		
		// FailedPop TEX
		FailedRect = new Rect(Screen.width * 0.3f, Screen.height * 0.2f, Screen.width * 0.4f, Screen.width * 0.3f);
		
		// These rects sit inside the group opened in closeGUI, so they are measured from the
		// panel's corner. Heights come from the panel width. Example: on a 1000x600 screen the
		// panel is (300, 120, 400, 300), and the next button is (110, 60, 180, 80).
		btn33Pos = new Rect(0.275f * FailedRect.width, 0.2f * FailedRect.height, 0.45f * FailedRect.width, 0.2f * FailedRect.width);
		btn11Pos = new Rect(0.275f * FailedRect.width, 0.45f * FailedRect.height, 0.45f * FailedRect.width, 0.2f * FailedRect.width);
		btn22Pos = new Rect(0.275f * FailedRect.width, 0.7f * FailedRect.height, 0.45f * FailedRect.width, 0.2f * FailedRect.width);

	}
	
	public virtual void Update (){
		
		//get the real pos of our car
		busPos=this.gameObject.transform.position;

		//end of game
		Vector3 upBox ;
		Vector3 DownBox ;
		// The square reaches 0.5 units each way. The y bounds are built, but the test below
		// ignores them.
		upBox=new Vector3 (parkPos.x+0.5f,parkPos.y+0.5f,parkPos.z+0.5f);
		DownBox=new Vector3 (parkPos.x-0.5f,parkPos.y-0.5f,parkPos.z-0.5f);
		// The bounds are strict. With parkPos.x = 10, a bus at x = 10.4 is inside and a bus at x =
		// 10.5 is outside.
		if (!(busPos.x>=upBox.x || busPos.x<=DownBox.x || busPos.z>=upBox.z || busPos.z <= DownBox.z)) {
			collisionD=true;
			// Opens the next level in the picker, never lowering what another level opened.
			if (buscontrol.Levelcount < Level_No)
				buscontrol.Levelcount = Level_No;
			// Update still runs while time is stopped, so this write repeats every frame the
			// object stays in the square. The saved value is the index of the next scene.
			PlayerPrefs.SetInt("Level",Application.loadedLevel+1);// to unlock the next level
			PlayerPrefs.Save();
		}
		


		
	}

	
	/// <summary>
	/// OnGUI can run several times a frame. The time scale follows collisionD on each call, so
	/// clearing the flag brings normal time back.
	/// </summary>
	public virtual void OnGUI (){
		//Stop time...
		if (collisionD)
			Time.timeScale = 0;
		if (collisionD == false)
			Time.timeScale = 1;
		if (collisionD)
			closeGUI();
		
		
	}
	
	public virtual void closeGUI (){
		// Everything drawn before EndGroup is placed relative to FailedRect's corner, so the two
		// calls must stay paired.
		GUI.BeginGroup(FailedRect);
		GUI.DrawTexture(new Rect(0, 0, FailedRect.width, FailedRect.height), LCTex);
		
		
		if(GUI.Button(btn11Pos,string.Empty, btn11)){
			collisionD =false;
			Time.timeScale =1f;
			Application.LoadLevel(Application.loadedLevel);
			
		}
		
		if(GUI.Button(btn22Pos,string.Empty, btn22)){
			Time.timeScale =1f;
			Application.LoadLevel("MainMenu");
			
		}
		
		if(GUI.Button(btn33Pos,string.Empty, btn33)){
			Time.timeScale = 1f;
			collisionD=false;
			Application.LoadLevel(Application.loadedLevel+1);
		}
		
		GUI.EndGroup();
	}
	
	public virtual void Main (){}

}
