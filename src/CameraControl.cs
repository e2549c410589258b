using System;
using UnityEngine;
/// <summary>
/// Orbits the camera around target while a touch drag counts as camera input. Otherwise the camera
/// stays put.
/// </summary>
[Serializable]
public class CameraControl : MonoBehaviour
{	
	public Transform target;//the target to folow (car)
	private  float distance = 16;//how far is camera from the car
	private  float height = 1;//the height 
	
	public Transform myTransform;
	public  float xSpeed = 150.0f;//the speed of animating the cam 
	public  float ySpeed = 120.0f;//the speed of animating the cam 
	
	private  int yMinLimit = 10;//the minimum the cam could rotate (Y-axis)
	private  int yMaxLimit = 80;//the maximum the cam could rotate (Y-axis)
	
	private float x ;//Rotation
	private float y ;//deviation
	
	private bool CamButtonDown;//For touch mode
	
	public Quaternion rotation;
	public Vector3 position;

	public int currentRotationAngle;
	public int currentHeight;
	public Quaternion currentRotation;
	public int wantedHeight;
	public int wantedRotationAngle;

	public float heightDamping=2;//the height damping for the follow
	public float rotationDamping=3;//the rotation damping for the follow
	
	public bool steering;
	public  buscontrol player;
	public bool beginCheckButtons;//For touch mode
	
	public virtual void  Awake (){
		
		this.myTransform = this.transform;
	}
	
	public virtual void  Start (){
		CamButtonDown = false;
		steering = false;
		

		if(target == null)
			return; 
		
		CameraSetup();
		//we need this var in case we are on mobile mode

		 player =(buscontrol)target.GetComponent("buscontrol");
		
	}
	
	
	public virtual  void  Update (){
		// Start leaves player unset when there is no target, and the touch rects come from it.
		if(player == null)
			return;
		foreach(Touch touch in Input.touches) {
			
				// The left 400 pixels are kept for driving controls at any resolution.
				Rect rectOfLeftStrip = new Rect(0,0,400,Screen.height);
				Rect rectOfbrake = player.brakeRect;
				Rect rectOfControl = player.ControlRect;
				Rect rectOfGR = player.GareRect;
			
			 	// Touch y counts from the bottom and GUI rects from the top, so y is flipped.
			 	Vector2 curPos = new Vector2(touch.position.x, Screen.height - touch.position.y);
			
			
			// A touch that began on a control blocks orbiting until it ends. The return also skips
			// any later touches in that frame.
			if(touch.phase == TouchPhase.Ended && beginCheckButtons)
			{
				beginCheckButtons=false;
			}
			
			if(beginCheckButtons)
				return;
			
			if (touch.phase == TouchPhase.Began && (rectOfControl.Contains(curPos) || rectOfLeftStrip.Contains(curPos) || rectOfGR.Contains(curPos)) )
				beginCheckButtons = true;
			
			// In case its not the restrected buttons in the left
			if (touch.phase == TouchPhase.Moved) {
				
				
			
					//check if the restrected buttons is not pressed or moved by the whole screen besides steering
				if (!rectOfLeftStrip.Contains(curPos) && !rectOfControl.Contains(curPos))
					steering= buscontrol.xAxis!=0;
				
				
				
				// Orbit only when not steering and off the brake and the left strip.
				if ( !steering && !rectOfbrake.Contains( curPos ) && !rectOfLeftStrip.Contains( curPos ) ) {
					CamButtonDown = true;
					
					
				} else {
					
					CamButtonDown = false;
				}	
			}
			if(touch.phase == TouchPhase.Ended)
			{
				CamButtonDown = false;
				
				
			}
		}
	}
	
	
	public virtual void LateUpdate (){
		
		
		
		if (target != null && CamButtonDown) {
			
			// With xSpeed 150, one unit of Mouse X turns the camera 3 degrees.
			x += Input.GetAxis("Mouse X") * xSpeed * 0.02f;
			y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;
			
			// Pitch stays between 10 and 80 degrees so the camera stays above the car. Yaw is
			// unbounded.
			y = ClampAngle(y, yMinLimit, yMaxLimit );
			
			rotation = Quaternion.Euler(y, x, 0);
			
			// Places the camera distance (16) behind the target along the new rotation.
			position = rotation * new Vector3(0.0f, 0.0f, -distance) + target.position;
			
			
			myTransform.rotation = rotation;
			myTransform.position = position;
		}
		
	}
	
	
	public virtual void  CameraSetup (){	
		
		// Starts 16 back along the camera's current forward and 1 up, then faces the target.
		myTransform.position = target.position-this.transform.forward*distance+this.transform.up*height;
		myTransform.LookAt (target);
		
	}
	
	
	/// <summary>
	/// Unwraps only one turn before clamping, so -370 becomes -10, then min.
	/// </summary>
	public static float ClampAngle ( float angle ,   float min ,   float max  ){
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}

	
	public virtual void Main (){}
	
}
