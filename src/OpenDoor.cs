/*
 * Plays the door object's animation the first time any collider enters this trigger. openedDoor
 * then ignores every later entry.
 */
using System;
using UnityEngine;
[Serializable]
public class OpenDoor : MonoBehaviour
{
	public GameObject doorObject;
	public bool openedDoor;
	
	public virtual void  Start (){
		openedDoor = true;
	}
	
	public virtual void  Update (){
		
	}
	
	public virtual void OnTriggerEnter (Collider other){
		if (openedDoor) {
			doorObject.animation.Play();
			openedDoor = false;
			Debug.Log("open");
		}
	}
	
	public virtual void Main (){}
	
}
