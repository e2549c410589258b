/*
 * An empty MonoBehaviour whose Start, Update and Main do nothing.
 */
using System;
using UnityEngine;
[Serializable]
public class CamLevel14 : MonoBehaviour
{
	
	public virtual void  Start (){
	
	}
	
	public virtual void  Update (){
		
	}
	
	public virtual void Main (){}
	
}
