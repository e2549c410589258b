using System;
using UnityEngine;
/// <summary>
/// All four wheels get the same torque. Only the front pair steers.
/// </summary>
[Serializable]
public class CarControlScript : MonoBehaviour
{
	//these two values are for adjacent the wheels to connect to its collider
	
	public WheelCollider WheelFL ; 
	public WheelCollider WheelFR ;
	public WheelCollider WheelRL ; 
	public WheelCollider WheelRR ;
	
	public Transform WheelFLTrans ;
	public Transform WheelFRTrans ;
	public Transform WheelRLTrans ;
	public Transform WheelRRTrans ;
	
	public float MaxTorque  =  50 ;
	
	public int wheelInput ;
	 public static float xAxis ;
	 private bool brake ;
	
	public virtual void  Start (){
		
		var centrMass  =  rigidbody.centerOfMass ;
		// A lower centre of mass makes the car less likely to roll over in turns.
		centrMass.y = -0.5f;  
		rigidbody.centerOfMass = centrMass;
	}
	
	public virtual void  Update (){
		
		// Keys are read here, once a frame. brake then keeps the rear wheels braked on every
		// physics step until the key comes up.
		if (Input.GetKeyDown (KeyCode.Space)) {
			brake = true;
			print ("Brake Pressed");

		} else if (Input.GetKeyUp (KeyCode.Space)) {
			brake = false;
			print ("Brake Up");
		}
	}
	
	public virtual void FixedUpdate ()
	{	

		
		if (!brake) {
			WheelRR.brakeTorque = 0;
			WheelRL.brakeTorque = 0;
			
			// The editor uses the keyboard's Vertical axis. Other platforms use wheelInput. An
			// xAxis of 1 gives 15 degrees of steering.
			if (Application.platform == RuntimePlatform.WindowsEditor) {
				WheelRL.motorTorque = MaxTorque * Input.GetAxis("Vertical");    
				WheelRR.motorTorque = MaxTorque * Input.GetAxis("Vertical");
				WheelFL.motorTorque = MaxTorque * Input.GetAxis("Vertical");
				WheelFR.motorTorque = MaxTorque * Input.GetAxis("Vertical");
				
				WheelFL.steerAngle= xAxis * 15;
				WheelFR.steerAngle = xAxis * 15;
			} else {
				WheelRL.motorTorque = MaxTorque * wheelInput;    
				WheelRR.motorTorque = MaxTorque * wheelInput;
				WheelFL.motorTorque = MaxTorque * wheelInput;
				WheelFR.motorTorque = MaxTorque * wheelInput;
				
				WheelFL.steerAngle= xAxis * 15;
				WheelFR.steerAngle = xAxis * 15;
				
			}
		}
		else
			
		{  
			// Only the rear wheels brake. No wheel keeps its motor torque.
			WheelRR.brakeTorque = 200;    
			WheelRL.brakeTorque = 200;
			
			WheelRR.motorTorque = 0;
			WheelRL.motorTorque = 0;
			WheelFR.motorTorque = 0;
			WheelFL.motorTorque = 0;
		}
		
		
	}
	
	public virtual void Main (){}
	
}
