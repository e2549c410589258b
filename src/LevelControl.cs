/*
 * Holds the static Level number. Its Start, Update and Main do nothing.
 */
using System;
using UnityEngine;
[Serializable]
public class LevelControl : MonoBehaviour
{
	 public static int Level ;

	
	public virtual void  Start (){
		
	}
	
	public virtual void  Update (){
	
	}
	
	public virtual void Main (){}
	
}
