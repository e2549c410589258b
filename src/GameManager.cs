/*
 * Holds static game flags that any script can read. Start calls ResetData, which clears only the
 * over and paused flags and leaves the others as they are.
 */
using System;
using UnityEngine;
[Serializable]
public class GameManager : MonoBehaviour
{
	public static bool GAME_OVER  =  false ;
	public static bool GAME_PAUSED  =  false ;
	public static bool GAME_QUIT ;
	public static bool isLevelCompleted ;
	public static int UnlockLevels;
	
	public virtual void  Start (){
		
		
		ResetData ();
		
	}
	
	
	public static void ResetData ()
	{
		GAME_OVER = false;
		GAME_PAUSED = false;
	}

	
	public virtual void Main (){}
	
}
