using System;
using UnityEngine;
[Serializable]
public class Level_Control : MonoBehaviour
{
	public Transform Car;
	 /// <summary>
	 /// Static, so the value set on the mission screen survives loading TheCity.
	 /// </summary>
	 public static int Levelno ;//the level number
	
	public virtual void  Start (){
		//Dont forget to deactivate the fake car if u want
		Car.active =false;
		
	}
	
	public virtual void  Update (){
		
	}
	
	public virtual void Main (){}
	
}
