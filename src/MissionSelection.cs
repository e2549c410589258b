/*
 * Drives a level picker. Each frame it hides the lock overlay of any level whose saved flag equals
 * 1, and on Android the back key loads a menu scene. LoadLevel_1 to LoadLevel_7 store a zero-based
 * index in the static Level_Control.Levelno and all load the same scene, so that index is the only
 * thing telling the levels apart. LoadLevel_8 to LoadLevel_10 instead show the Come_Soon object
 * and schedule Come_Soon_R to hide it one second later.
 */
using System;
using UnityEngine;
[Serializable]
public class MissionSelection : MonoBehaviour
{
	public GameObject Lock2;
	public GameObject Lock3;
	public GameObject Lock4;
	public GameObject Lock5;
	public GameObject Lock6;
	public GameObject Lock7;
	public GameObject Lock8;
	public GameObject Lock9;
	public GameObject Lock10;
	public int level2;
	public GameObject Come_Soon;
	
	public virtual void  Start (){
		
	}
	
	public virtual void  Update (){
		// PlayerPrefs is polled every frame, so a flag saved while this scene is open takes effect
		// on the next frame.
		UNlock_Levels();
		//back button on android returns to the main menu
		if (Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape))
			Application.LoadLevel("MainMenue");
	}
	
	public virtual void Come_Soon_R (){
		Come_Soon.SetActive(false);
	}
	
	//hide the lock of each level that has been unlocked
	public virtual void UNlock_Levels (){
		// A key that was never saved reads as 0 and leaves its lock visible. Only the exact value
		// 1 hides a lock, and nothing here shows one again.
		if (PlayerPrefs.GetInt("IsLevel2Locked", 0) == 1) Lock2.SetActive(false);
		if (PlayerPrefs.GetInt("IsLevel3Locked", 0) == 1) Lock3.SetActive(false);
		if (PlayerPrefs.GetInt("IsLevel4Locked", 0) == 1) Lock4.SetActive(false);
		if (PlayerPrefs.GetInt("IsLevel5Locked", 0) == 1) Lock5.SetActive(false);
		if (PlayerPrefs.GetInt("IsLevel6Locked", 0) == 1) Lock6.SetActive(false);
		if (PlayerPrefs.GetInt("IsLevel7Locked", 0) == 1) Lock7.SetActive(false);
		if (PlayerPrefs.GetInt("IsLevel8Locked", 0) == 1) Lock8.SetActive(false);
		if (PlayerPrefs.GetInt("IsLevel9Locked", 0) == 1) Lock9.SetActive(false);
		if (PlayerPrefs.GetInt("IsLevel10Locked", 0) == 1) Lock10.SetActive(false);
	}
	
	/// <summary>
	/// Sets Levelno to 0, as its siblings set theirs.
	/// </summary>
	public virtual void LoadLevel_1 (){
		Level_Control.Levelno = 0;
		Application.LoadLevel("TheCity");
	}
	
	public virtual void LoadLevel_2 (){
		Level_Control.Levelno = 1;
		Application.LoadLevel("TheCity");
	}
	
	public virtual void LoadLevel_3 (){
		Level_Control.Levelno = 2;
		Application.LoadLevel("TheCity");
	}
	
	public virtual void LoadLevel_4 (){
		Level_Control.Levelno = 3;
		Application.LoadLevel("TheCity");
	}
	
	public virtual void LoadLevel_5 (){
		Level_Control.Levelno = 4;
		Application.LoadLevel("TheCity");
	}
	
	public virtual void LoadLevel_6 (){
		Level_Control.Levelno = 5;
		Application.LoadLevel("TheCity");
	}
	
	public virtual void LoadLevel_7 (){
		Level_Control.Levelno = 6;
		Application.LoadLevel("TheCity");
	}
	
	//levels not available yet show the "coming soon" popup for a second
	public virtual void LoadLevel_8 (){
		Come_Soon.SetActive(true);
		// Invoke finds the method by its name as a string, so renaming Come_Soon_R breaks this
		// without a compile error. Pressing again within the second schedules one more call.
		Invoke("Come_Soon_R", 1f);
	}
	
	public virtual void LoadLevel_9 (){
		Come_Soon.SetActive(true);
		Invoke("Come_Soon_R", 1f);
	}
	
	public virtual void LoadLevel_10 (){
		Come_Soon.SetActive(true);
		Invoke("Come_Soon_R", 1f);
	}
	
	public virtual void Main (){}
	
}
