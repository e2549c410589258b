/*
 * Drives a four-wheeled vehicle in a timed parking game and draws its whole interface with
 * immediate-mode GUI. Update turns touches into the brake flag, the signed wheelInput and the
 * filtered tilt in the static xAxis. FixedUpdate turns those into wheel torque and steering, and
 * Update also casts four rays down to detect a finished park. OnGUI picks the HUD or a dialog from
 * the static GameManager flags and Success. Dialog buttons respawn the vehicle at a fixed pose for
 * the value in Level_Control.Levelno, reset EndTime and set Time.timeScale back to 1 after the
 * dialogs froze it at 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class buscontrol : MonoBehaviour
{
	/// <summary>
	/// Assumed sample interval of one sixtieth of a second; with the 5 second kernel below it
	/// yields the filter factor.
	/// </summary>
	const float AccelerometerUpdateInterval = 1.0f / 60.0f;
	const float LowPassKernelWidthInSeconds = 5.0f;
	/// <summary>
	/// (1/60)/5 = 1/300, about 0.0033, so each call moves the filtered value 1/300 of the way to
	/// the new reading. After 300 calls a step change is about 63% through, since (1 - 1/300)^300
	/// is close to e^-1.
	/// </summary>
	float LowPassFilterFactor = AccelerometerUpdateInterval / LowPassKernelWidthInSeconds;
	/// <summary>
	/// Running filtered acceleration. It starts at zero, so the first readings are pulled toward
	/// zero and steering starts soft.
	/// </summary>
	Vector3 lowPassValue;
	
	/// <summary>
	/// Applied to the rigidbody in Start, replacing the centre of mass Unity would compute from the
	/// colliders.
	/// </summary>
	public Vector3 centerOfMass;
	public GameObject Level1;
	public GameObject Level2;
	public WheelCollider wheelFL;
	public WheelCollider wheelFR;
	public WheelCollider wheelRL;
	public WheelCollider wheelRR;
	public Transform wheelFLTrans;
	public Transform wheelFRTrans;
	public Transform wheelRLTrans;
	public Transform wheelRRTrans;
	public float lowestSteerAtSpeed =50;
	public float lowSpeedSteerAngel = 25;
	public float highSpeedSteerAngel = 25;
	public float decellarationSpeed = 30;
	/// <summary>
	/// Multiplied by an input in the range -1 to 1 and applied to all four wheels in FixedUpdate.
	/// </summary>
	public float maxTorque;
	public bool isAdudioPlay;
	public GameObject brakeLights;
	/// <summary>
	/// Static, so it keeps its value across scene reloads in the same run. OnGUI adds 100 to it on
	/// a level completion.
	/// </summary>
	public int score;
	[System.NonSerialized]
	public static int Total_Score;
	/// <summary>
	/// Absolute deadline in whole seconds of Time.time, not a duration.
	/// </summary>
	private int EndTime;
	public int CurrentSpeed;
    
	public AudioSource shot;
    
	public AudioClip coinSound;
	[System.NonSerialized]
	public static float xAxis;
    
    // pause
	public bool isBtnVisible=true;
    
	public int Coins;
	public int Chances = 3;

    // Admob
	public GameObject AdmonInterst;
	/// <summary>
	/// Becomes true on the first completion and is never cleared in this class. The 100-point bonus
	/// is therefore added once per instance, even though OnGUI runs several times per frame.
	/// </summary>
	private bool Onetime;
	public int LevelComplete;
	/// <summary>
	/// Each of these two flags makes its dialog write its PlayerPrefs key only on the first call.
	/// </summary>
	private bool levelCompAd = true;
	private bool gameoverAd = true;
	private bool isQuit;
	public Transform YellowCar;
	public GameObject brakeLightleft;
	public GameObject brakeLightRight;
	public int LevelStartTime;
	
	/// <summary>
	/// Its sign picks the branch in HandBrake and ReverseSlip. A negative value is treated as
	/// reversing.
	/// </summary>
	public float currentSpeed;
	/// <summary>
	/// Display value that climbs toward Total_Score in the level complete dialog.
	/// </summary>
	private float shownScore;
    /// <summary>
    /// Set from touches: 1 or -1 while the accelerator is held, depending on isDirForward, and 0
    /// when any touch ends.
    /// </summary>
    public int wheelInput;
    [System.NonSerialized]
	public static int Levelcount;
	/// <summary>
	/// Flipped by a tap on GareRectFwd. It decides the sign that the accelerator gives to
	/// wheelInput.
	/// </summary>
	bool isDirForward = true;
	bool brake;
    public GUIStyle accStyle;
    public GUIStyle brakeStyle;
    public GUIStyle restarttex;
    public GUIStyle maintex;
    public GUIStyle nexttex;
    public GUIStyle Dilogtex;
    public GUIStyle GamefailDilogtex;
    
	public float topSpeed = 150;
	public float maxReverseSpeed = 50;
	private bool braked = false;
	public float maxBrakeTorque = 100;
	/// <summary>
	/// Baseline stiffness read from the rear-right wheel in SetValues and restored when the
	/// handbrake is released.
	/// </summary>
	private float mySidewayFriction;
	private float myForwardFriction;
	/// <summary>
	/// Lowered stiffness given to the rear wheels while handbraking above speed 1, and to the front
	/// wheels while reversing.
	/// </summary>
	private float slipSidewayFriction;
	private float slipForwardFriction;

	public Texture2D speedOMeterDial = null;
	public Texture2D speedOMeterPointer = null;

    


	/// <summary>
	/// Same centered rectangle as GamePauseRect.
	/// </summary>
	Rect QuitRect;
	public Rect restartbtn;
	public Rect nextbtn;

	public Rect GareRect;
	public Rect ControlRect;
    public Rect brakeRect;
    public Rect AccRect;
	public Rect PauseRect;
    public Texture2D  AccTex = null;
    public Texture2D  brakeTex = null;
    
	public Texture PauseTex=null;
    public Texture2D  RestartTex = null;
    public Texture2D  ResumeTex = null;
    public Rect GameOverRect;
    public Rect GamePauseRect;
    public Texture2D GameOverTex= null;
	public Texture2D GamePauseTex= null;
	
	public Rect LevelCompRect;
	public Texture2D LevelCompTex= null;
	public Texture2D HomeTex=null;
	public Texture2D NextTex=null;
	
	public Rect GareRectFwd;
    public Rect GareRectRev;
    public Texture2D GareTexFwd = null;
    public Texture2D GareTexRev = null;
    
    public Texture2D ClockTex=null;
   public Texture2D CoinTex = null;
    public Texture2D HeartTex = null;
    public Texture2D QuitTex = null;
   
	public Rect ClockRect;
    public Rect CoinRect;
    public Rect HeartRect;
	public Texture2D HideTex=null;
	
	public bool LevelCompleted;
	public bool isGameStart = true;
	int w, h;
	/// <summary>
	/// Seconds left, recomputed from EndTime on every HUD draw.
	/// </summary>
	int RestSecs;
    public GUIStyle style ;
    public GUISkin skins;
    public Transform FLParkObj = null;
    public Transform RLParkObj = null;
    public Transform FRParkObj = null;
    public Transform RRParkObj = null;
	/// <summary>
	/// Speed thresholds that EngineSound scans in order.
	/// </summary>
	public int[] gearRatio;
    public AudioSource sound;
	public bool showAd = true;
	public GameObject interst;
	public  GameObject obj;
	public float speedValue;
	/// <summary>
	/// Set by the parking raycasts in Update and read by OnGUI. While it is true the level complete
	/// dialog is shown.
	/// </summary>
	private bool Success;
	public bool levelComplete;
	public bool gameOver;
	public bool gamefail;
	/// <summary>
	/// Stays true until the pause dialog first writes its PlayerPrefs key.
	/// </summary>
	public bool Pause = true;
	
	/// <summary>
	/// Only the exact string "true" starts playback. Any other value, including a missing key,
	/// pauses the source.
	/// </summary>
	public void  Awake (){
		if(PlayerPrefs.GetString("SOUND")=="true")
       		audio.Play();
		else
        	audio.Pause();
	}
	
	/// <summary>
	/// Called once per Update. The frame rate therefore sets how fast the tilt settles, not the
	/// 1/60 constant.
	/// </summary>
	public Vector3 LowPassFilterAccelerometer()
    {
        lowPassValue = Vector3.Lerp(lowPassValue, Input.acceleration, LowPassFilterFactor);
        return  lowPassValue;
    }
	
	
    /// <summary>
    /// Names are compared exactly. A copy named "Bariers (1)", for example, would not end the game.
    /// </summary>
    public void  OnCollisionEnter ( Collision col   ){
        if(col.gameObject.name=="Bariers")
    	   GameManager.GAME_OVER = true;
        else if(col.gameObject.name=="Traffic Cone")
        	GameManager.GAME_OVER = true;
        else if(col.gameObject.name=="RoadCollider")
    		GameManager.GAME_OVER = true;
	}
	/// <summary>
	/// Every rectangle is fixed from the screen size at this moment, so a later rotation or resize
	/// does not move the controls.
	/// </summary>
	public void  Start (){


        Time .timeScale  =1;
        GameManager.ResetData();

        // This is a default, offset by Time.time like the levels below. Levels 1 to 6 overwrite it.
        if(Level_Control.Levelno <= 2)
            EndTime = 40 +(int)Time.time;
        else
            EndTime = 80 +(int)Time.time;

		// Screen size kept in fields. The rectangles below read Screen directly instead.
		w = Screen.width; h = Screen.height;
        brakeTex = Resources.Load("Pedals/brake")  as Texture2D;
        AccTex = Resources.Load("Pedals/race")  as Texture2D;
        
        ClockTex = Resources.Load("graphic/timer")  as Texture2D;
        CoinTex = Resources.Load("graphic/Coin")  as Texture2D;
        HeartTex = Resources.Load("graphic/Heart")  as Texture2D;
        
        // Rectangles are fractions of the screen. On 1920x1080 the brake pedal spans x 1382.4 to
        // 1555.2 and y 810 to 972.
        brakeRect = new Rect(0.72f * Screen.width, 0.75f * Screen.height, 0.09f * Screen.width, 0.15f * Screen.height);
        AccRect =  new Rect(0.88f * Screen.width, 0.75f * Screen.height, 0.08f * Screen.width, 0.15f * Screen.height); 
		
		PauseRect =  new Rect(0.9f * Screen.width, 0.045f * Screen.height, 0.08f * Screen.width, 0.15f * Screen.height);
		
		// Centered: x = W/2 - 0.3W = 0.2W and y = H/2 - 0.25H = 0.25H. On 1920x1080 this gives
		// (384, 270, 1152, 540).
		GamePauseRect = new Rect( Screen.width * 0.5f -(0.6f*Screen.width) * 0.5f,Screen.height * 0.5f - (0.5f*Screen.height) * 0.5f, 0.6f*Screen.width, 0.5f*Screen.height);
		QuitRect = new Rect( Screen.width * 0.5f -(0.6f*Screen.width) * 0.5f,Screen.height * 0.5f - (0.5f*Screen.height) * 0.5f, 0.6f*Screen.width, 0.5f*Screen.height);

        // Same top-left corner as the other dialogs but 0.6 of the screen tall, so it reaches
        // lower.
        GameOverRect = new Rect( Screen.width * 0.5f -(0.6f*Screen.width) * 0.5f,Screen.height * 0.5f - (0.5f*Screen.height) * 0.5f, 0.6f*Screen.width, 0.6f*Screen.height);
		LevelCompRect = new Rect( Screen.width * 0.5f -(0.6f*Screen.width) * 0.5f,Screen.height * 0.5f - (0.5f*Screen.height) * 0.5f, 0.6f*Screen.width, 0.5f*Screen.height);
		// GUI rectangles use a top-left origin, which is why Update flips the touch y before
		// testing them.
		GareRectFwd = new Rect (Screen.width*.9f, Screen.height*.4f, Screen.width*.08f, Screen.height*.15f);
	    GareRectRev = new Rect (Screen.width*.9f, Screen.height*.2f, Screen.width*.08f, Screen.height*.15f);
		ClockRect = new Rect(Screen.width * 0.01f, Screen.height * 0.04f, Screen.width*.04f, Screen.height*.06f);
        CoinRect = new Rect(Screen.width * 0.01f, Screen.height * 0.2f, Screen.width*.04f, Screen.height*.06f);
        HeartRect = new Rect(Screen.width*0.01f, Screen.height * 0.13f, Screen.width*.04f, Screen.height*.06f);
        GareRect = new Rect (Screen.width*.85f,Screen.height*.38f, Screen.width*.13f ,Screen.height*.3f);
        ControlRect = new Rect(0.7f * Screen.width, 0.65f * Screen.height, 0.3f * Screen.width, 0.3f * Screen.height);

        Time.timeScale = 1;

	    // Changes the shared GUIStyle in place, so every label and button drawn with style uses
	    // this size and colour.
	    style.fontSize = 30;
        style.normal.textColor = Color.yellow;
		// Set before the first physics step so the spawn pose below settles with this balance.
		rigidbody.centerOfMass  = centerOfMass;
		// Must run after the wheel colliders are assigned. It reads the rear-right stiffness
		// before any slip change, so the inspector value becomes the baseline.
		SetValues();
        print(""+Level_Control.Levelno);
        // Sets the spawn pose, clears the completion state and starts the level timer for the
        // chosen level. A level outside 1 to 6 keeps its scene placement and the default
        // EndTime.
        switch (Level_Control.Levelno) {
                case 1:
			            EndTime = 40 +(int)Time.time;
                        transform.position = new Vector3 (282.88f, 0 , -49.14f);
                        transform.eulerAngles = new Vector3 (0 , 360.7597f , 0);
                        LevelCompleted=false;
		                Success = false;
		                rigidbody.velocity = new Vector3(0,0,0);
						Time.timeScale=1;
						// Stores 1 under the key for the level after the one being started, here
						// level 2.
						PlayerPrefs.SetInt("IsLevel2Locked",1);
			break;
                case 2:
                          EndTime = 60+(int)Time.time;
                        transform.position = new Vector3 (277.8917f, 6.029382f, -192.4345f);
                        transform.eulerAngles = new Vector3 (1.517365f, 388.1124f, 0.3673553f);
                       
                        // camera is the Camera component on this same object. Level 2 alone moves
                        // it to the spawn pose as well.
                        camera.transform.position = new Vector3 (277.8917f, 6.029382f, -192.4345f);
                        camera.transform.eulerAngles = new Vector3 (1.517365f, 388.1124f, 0.3673553f);
                        LevelCompleted=false;
		                Success = false;
		                rigidbody.velocity = new Vector3(0,0,0);
						Time.timeScale=1;
						PlayerPrefs.SetInt("IsLevel3Locked",1);
			break;
				case 3:
                          EndTime = 80+(int)Time.time;
                        transform.position = new Vector3 (128.48f, 0.232f, -178.59f);
                        transform.eulerAngles = new Vector3 (-0.002729689f, 180.5933f, 1.226507f);
                        LevelCompleted=false;
		                Success = false;
		                rigidbody.velocity = new Vector3(0,0,0);
						Time.timeScale=1;
						PlayerPrefs.SetInt("IsLevel4Locked",1);
			break;
				case 4:
                          EndTime = 80+(int)Time.time;
                        transform.position = new Vector3 (40, 0.4f , 136);
                        transform.eulerAngles = new Vector3 (0.5396103f ,89.08f,1.052079f);
                        LevelCompleted=false;
		                Success = false;
		                rigidbody.velocity = new Vector3(0,0,0);
						Time.timeScale=1;
						PlayerPrefs.SetInt("IsLevel5Locked",1);
			break;
				case 5:
                          EndTime = 80+(int)Time.time;
                        transform.position = new Vector3 (3.530f , 4.83f,295.33f);
                        transform.eulerAngles = new Vector3 (356.3998f , 93.99993f ,2.49f);
                        LevelCompleted=false;
		                Success = false;
		                rigidbody.velocity = new Vector3(0,0,0);
						Time.timeScale=1;
						PlayerPrefs.SetInt("IsLevel6Locked",1);
			break;
				case 6:
                          EndTime = 80+(int)Time.time;
                        transform.position = new Vector3 (40, 0.4f , 136);
                        transform.eulerAngles = new Vector3 (0.5396103f ,89.08f,1.052079f);
                        LevelCompleted=false;
		                Success = false;
		                rigidbody.velocity = new Vector3(0,0,0);
						Time.timeScale=1;
						PlayerPrefs.SetInt("IsLevel7Locked",1);
			break;
        
        }
            

	}

	/// <summary>
	/// Uses the rear-right wheel's stiffness as the single baseline for both axles. The two slip
	/// constants are the reduced grip used by HandBrake and ReverseSlip.
	/// </summary>
	public void  SetValues (){
	    myForwardFriction = wheelRR.forwardFriction.stiffness;
		
	    mySidewayFriction = wheelRR.sidewaysFriction.stiffness;
		
		slipForwardFriction = 0.05f;
	    slipSidewayFriction= 0.085f;
    }

	public void  FixedUpdate (){
  
      
        // Throttle and steering are applied only when not braking. While braking, the rear wheels
        // get a fixed 100 of brake torque and no wheel gets drive.
        if(brake==false)
        { 
            // Turned off on every step without braking. The touch brake branch below never turns
            // it on; only the Space check does.
            brakeLights.SetActive(false);
            wheelRR.brakeTorque = 0;
            wheelRL.brakeTorque = 0;
			
            // In the Windows editor the keyboard axes drive; on other platforms the touch input
            // and tilt drive. Example: wheelInput -1 with maxTorque 200 puts -200 on each wheel,
            // and xAxis 0.5 steers the front wheels 7.5 degrees.
            if(Application.platform == RuntimePlatform.WindowsEditor)
            {
                wheelRL.motorTorque = maxTorque * Input.GetAxis("Vertical");
                wheelRR.motorTorque = maxTorque * Input.GetAxis("Vertical");
                wheelFL.motorTorque = maxTorque * Input.GetAxis("Vertical");
                wheelFR.motorTorque = maxTorque * Input.GetAxis("Vertical");
                wheelFL.steerAngle = Input.GetAxis("Horizontal") * 15 ;
                wheelFR.steerAngle = Input.GetAxis("Horizontal") * 15 ;
            }
            else
            {
                wheelRL.motorTorque = maxTorque * wheelInput;
                wheelRR.motorTorque = maxTorque * wheelInput;
                wheelFL.motorTorque = maxTorque * wheelInput;
                wheelFR.motorTorque = maxTorque * wheelInput;
			    wheelFL.steerAngle = xAxis * 15  ;
			    wheelFR.steerAngle = xAxis * 15   ;
            }
		    
	    }
        else
        { 
			
			wheelRR.brakeTorque = 100;
            wheelRL.brakeTorque = 100;
            wheelRR.motorTorque = 0;
            wheelRL.motorTorque = 0;
            wheelFR.motorTorque = 0;
            wheelFL.motorTorque = 0;
        }
	
        // Checked after the branch above, so on any platform Space overrides whatever torque this
        // step set, and it turns on the brake lights.
        if (Input.GetKey (KeyCode.Space)) 
        {   
            wheelRR.brakeTorque = 100;
            wheelRL.brakeTorque = 100;
            wheelRR.motorTorque = 0;
            wheelRL.motorTorque = 0;
            wheelFR.motorTorque = 0;
            wheelFL.motorTorque = 0;
		    brakeLights.SetActive(true);
        }
    }
    
    public void  Update (){
		// Off the editor the tilt steers, through the filter, once a frame.
		xAxis = LowPassFilterAccelerometer().x;
		
		// AudioListener.pause is global. The HUD sets this flag true and every dialog sets it
		// false, so sound follows whichever GUI drew last.
		if(isAdudioPlay==true)
			AudioListener.pause=false;
		else
			AudioListener.pause=true;
		
			//Screen Tp
            
        for (int i = 0;i < Input.touches.Length;i++) 
        {
			// Touch positions have a bottom-left origin. On a 1080-pixel-tall screen a touch at y
			// 200 becomes 880, which lies inside brakeRect (810 to 972).
			var tp = new Vector2(Input.touches[i].position.x,Screen.height - Input.touches[i].position.y);
			// Only the Began phase toggles direction, so holding a finger on the button flips it
			// once.
			if(Input.touches[i].phase == TouchPhase.Began && GareRectFwd.Contains(tp))
		 	{
		 		isDirForward = !isDirForward;
		 	}
		 	
		 	// A held touch sets a value that persists until some touch ends. Any ending touch
		 	// clears both brake and wheelInput, even if another finger still holds a pedal.
		 	if(Input.touches[i].phase != TouchPhase.Canceled && Input.touches[i].phase != TouchPhase.Ended)
		 	{
		 		if(brakeRect.Contains(tp))
		 		{
		 			brake = true;
		 		}
		 		else if(AccRect.Contains(tp))
		 		{
		 			if(isDirForward)
		 				wheelInput = 1;
		 			else
		 				wheelInput = -1;
		 		}
		 	}
		 	else if(Input.touches[i].phase == TouchPhase.Canceled || Input.touches[i].phase ==TouchPhase.Ended)
		 	{
		 		brake = false;
		 		wheelInput = 0;
				
		 		
		 	}
		 		
			
        }
		
		// Escape, which is the Android back key, toggles the quit dialog. Closing it resumes time, as
		// its No button does.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// The same key closes the dialog that it opened.
			GameManager.GAME_QUIT =  !GameManager.GAME_QUIT ;
			if(!GameManager.GAME_QUIT)
				Time.timeScale = 1;
		}
			
	    EngineSound();
	    // Reused as the out parameter for all four raycasts below.
	    RaycastHit parkHit;
             // The out parameter is overwritten by each raycast in turn, so each point's hit is
             // tag-checked before the next raycast. All four points must be over a Parking collider,
             // and the last hit (the RL point) names the level.
             if(Physics.Raycast (FLParkObj.position, Vector3.down,out parkHit) && parkHit.collider.gameObject.tag == "Parking" && Physics.Raycast (FRParkObj.position, Vector3.down,out parkHit) && parkHit.collider.gameObject.tag == "Parking" && Physics.Raycast (RRParkObj.position, Vector3.down,out parkHit) && parkHit.collider.gameObject.tag == "Parking" && Physics.Raycast (RLParkObj.position, Vector3.down,out parkHit))
			{ 
				// This check covers the fourth hit, which the condition above leaves unchecked.
				if( parkHit.collider.gameObject.tag == "Parking" )
				{
					Success = true;
					// A Parking collider with any other name still sets Success but leaves Levelno
					// as it was.
					if(parkHit.collider.gameObject.name == "ParkngCol_Level1")
					  Level_Control.Levelno = 1;
					else if(parkHit.collider.gameObject.name == "ParkngCol_Level2")
					  Level_Control.Levelno = 2;
					else if(parkHit.collider.gameObject.name == "ParkngCol_Level3")
					  Level_Control.Levelno = 3;
					else if(parkHit.collider.gameObject.name == "ParkngCol_Level4")
					  Level_Control.Levelno = 4;
					else if(parkHit.collider.gameObject.name == "ParkngCol_Level5")
					  Level_Control.Levelno = 5;
					  else if(parkHit.collider.gameObject.name == "ParkngCol_Level6")
					  Level_Control.Levelno = 6;
										
				}
 			}
	}

	
	/// <summary>
	/// Reads the Jump button each call. Above speed 1 it brakes the front wheels and loosens the
	/// rear to the slip values. Below 0 it brakes the rear wheels with stiffness 1. From 0 to 1 it
	/// only sets rear stiffness to 1.
	/// </summary>
	public void  HandBrake (){
		if(Input.GetButton("Jump"))
			braked = true;
		else
			braked = false;
		
		if (braked)
		{
			if(currentSpeed > 1)
			{
				wheelFR.brakeTorque = maxBrakeTorque;
			    wheelFL.brakeTorque = maxBrakeTorque;
				wheelRR.motorTorque = 0;
				wheelRL.motorTorque = 0;
				SetRearSlip(slipForwardFriction, slipSidewayFriction);
		    }
			else if(currentSpeed < 0)
			{
				wheelRR.brakeTorque = maxBrakeTorque;
			    wheelRL.brakeTorque = maxBrakeTorque;
				wheelRR.motorTorque = 0;
				wheelRL.motorTorque = 0;
				SetRearSlip(1, 1);
			}
			else
			{
				SetRearSlip(1, 1);
			}
		}
	    else 
		{
			// Release clears front brake torque only. Rear brake torque set in the reverse case is
			// cleared by FixedUpdate when not braking.
			wheelFR.brakeTorque = 0;
		    wheelFL.brakeTorque = 0;
		    SetRearSlip(myForwardFriction, mySidewayFriction);
		}
	}
   
    
	 /// <summary>
	 /// Loosens front grip to the slip values while speed is negative and restores the baseline
	 /// otherwise.
	 /// </summary>
	 public void  ReverseSlip (){
		if(currentSpeed < 0)
			SetFrontSlip(slipForwardFriction, slipSidewayFriction);
		else
			SetFrontSlip(myForwardFriction, mySidewayFriction);
	}
	
    /// <summary>
    /// WheelFrictionCurve is a struct. Each curve is copied, changed and assigned back; changing
    /// the property's stiffness directly would not reach the collider.
    /// </summary>
    public void  SetRearSlip (float currentForwardFriction  , float currentSidewayFriction  ){
		WheelFrictionCurve rrForward = wheelRR.forwardFriction;
		rrForward.stiffness = currentForwardFriction;
		wheelRR.forwardFriction = rrForward;
		WheelFrictionCurve rlForward = wheelRL.forwardFriction;
		rlForward.stiffness = currentForwardFriction;
		wheelRL.forwardFriction = rlForward;
		WheelFrictionCurve rrSideways = wheelRR.sidewaysFriction;
		rrSideways.stiffness = currentSidewayFriction;
		wheelRR.sidewaysFriction = rrSideways;
		WheelFrictionCurve rlSideways = wheelRL.sidewaysFriction;
		rlSideways.stiffness = currentSidewayFriction;
		wheelRL.sidewaysFriction = rlSideways;

	}
	
	 /// <summary>
	 /// Mirrors SetRearSlip for the front wheels, using the same copy-and-assign pattern.
	 /// </summary>
	 public void  SetFrontSlip (float currentForwardFriction  , float currentSidewayFriction  ){
		WheelFrictionCurve frForward = wheelFR.forwardFriction;
		frForward.stiffness = currentForwardFriction;
		wheelFR.forwardFriction = frForward;
		WheelFrictionCurve flForward = wheelFL.forwardFriction;
		flForward.stiffness = currentForwardFriction;
		wheelFL.forwardFriction = flForward;
		WheelFrictionCurve frSideways = wheelFR.sidewaysFriction;
		frSideways.stiffness = currentSidewayFriction;
		wheelFR.sidewaysFriction = frSideways;
		WheelFrictionCurve flSideways = wheelFL.sidewaysFriction;
		flSideways.stiffness = currentSidewayFriction;
		wheelFL.sidewaysFriction = flSideways;
    }	
		
	
	
	
	/// <summary>
	/// Scans gearRatio in order and returns at the first threshold greater than currentSpeed. An
	/// empty array ends the loop at once.
	/// </summary>
	public void  EngineSound (){
        
        for (var i=0; i < gearRatio.Length; i++){
			if(currentSpeed < gearRatio[i] )
				return;
		}
	}
	
	
	/// <summary>
	/// Unity calls OnGUI several times per frame, once per GUI event. Anything this method changes
	/// without a guard changes once per event.
	/// </summary>
	public void OnGUI()
	{
        // The HUD is drawn only while no flag is set. The dialogs below are tested independently,
        // so two of them can be drawn together.
        if(!GameManager.GAME_OVER && !GameManager.GAME_PAUSED && !GameManager.GAME_QUIT)
            MapGamePlayMenu();

        if(GameManager.GAME_OVER)
            ShowGameOverDialog();
        if(GameManager.GAME_PAUSED)
            ShowPauseGameDialog();
            
        if(Success)
        {
			if(!Onetime)
			{
        		Total_Score+=100;
				Onetime=true;
			}
			
            LevelCompleted = true;
			ShowLevelCompleteDialog();
        }
        if(GameManager.GAME_QUIT)
            ShowQuitDialog();
	}
	
	public void MapGamePlayMenu()
	{

        // Once a level is completed the HUD, and with it the timer check, stops until a button
        // clears LevelCompleted.
        if (!LevelCompleted)
        {
			isAdudioPlay=true;
			GUI.DrawTexture(brakeRect, brakeTex);
			GUI.DrawTexture(ClockRect, ClockTex);
        	GUI.DrawTexture(CoinRect, CoinTex);
        	GUI.DrawTexture(HeartRect, HeartTex);
        	GUI.DrawTexture(AccRect, AccTex);
			if(isDirForward)
			    GUI.DrawTexture(GareRectFwd, GareTexFwd);
	   		else
	   			GUI.DrawTexture(GareRectFwd, GareTexRev);
            // EndTime is the allowed seconds plus Time.time at spawn, so this is the time
            // remaining. For example, spawning at Time.time 12 on level 2 gives EndTime 72, and at
            // 30 s RestSecs is 42.
            RestSecs = EndTime - (int)Time.time;
            // Game over is raised once the remaining count reads 0 or less, so a long frame that
            // skips 0 still ends the game.
            if(RestSecs <= 0)
            {
                GameManager.GAME_OVER = true;
            }
            // Values sit to the right of their icons: timer at 0.04, chances at 0.12 and coins at
            // 0.2 of the height.
            GUI.Label(new Rect(Screen.width * 0.07f, Screen.height * 0.04f, 100, 30), RestSecs.ToString(), style);
            GUI.Label(new Rect(Screen.width * 0.07f, Screen.height * 0.2f, 100, 30), Coins.ToString(), style);
            GUI.Label(new Rect(Screen.width * 0.07f, Screen.height * 0.12f, 100, 30), Chances.ToString(), style);
            // Reads customStyles[20], so the skin must hold at least 21 custom styles.
            if (GUI.Button(PauseRect, string.Empty ,skins.customStyles[20]))
            {
                GameManager.GAME_PAUSED = true;
                // Time.time stops advancing at time scale 0, so the countdown freezes while
                // paused.
                Time.timeScale = 0;
				if(isBtnVisible)
				{
					if (GUI.Button(PauseRect, HideTex, GUIStyle.none)) 
                	{   
                	} 
				}
            }
        }
	}
	
	public void ShowLevelCompleteDialog()
	{
		if(levelCompAd == true)
		{
			PlayerPrefs.SetInt("levelcomplete",1);
			levelCompAd = false;	
		}
		isAdudioPlay=false;
		// Adds 0.9 per GUI call while not above Total_Score. For 100 points it takes 112 calls and
		// stops at 100.8, displayed as 100.
		if(shownScore <= Total_Score)
			shownScore+=.9f;
		
        // Physics stays frozen while the dialog is shown. Each button case below sets time scale
        // back to 1.
        Time.timeScale = 0;
        GUI.DrawTexture(LevelCompRect,LevelCompTex);
         // Respawns at the pose and time limit of the current Levelno, which the parking
         // collider's name set in Update.
         if (GUI.Button(new Rect( 0.52f*Screen.width, 0.48f*Screen.height , 0.12f * Screen.width, 0.15f * Screen.height), string.Empty,skins.customStyles[24]))
        {
             print("" + Level_Control.Levelno);
             switch (Level_Control.Levelno) {
             case 1:
             	 	EndTime = 40 +(int)Time.time;
                    transform.position = new Vector3 (282.88f, 0 , -49.14f);
                    transform.eulerAngles = new Vector3 (0 , 360.7597f , 0);
                    LevelCompleted=false;
	                Success = false;
	                rigidbody.velocity = new Vector3(0,0,0);
					Time.timeScale=1;
					PlayerPrefs.SetInt("IsLevel2Locked",1);
                     break;
             case 2:
					EndTime = 60+(int)Time.time;
                    transform.position = new Vector3 (277.8917f, 6.029382f, -192.4345f);
                    transform.eulerAngles = new Vector3 (1.517365f, 388.1124f, 0.3673553f);
                    LevelCompleted=false;
	                Success = false;
	                rigidbody.velocity = new Vector3(0,0,0);
					Time.timeScale=1;
					PlayerPrefs.SetInt("IsLevel3Locked",1);
                     break;
             case 3:
					EndTime = 80+(int)Time.time;
                    transform.position = new Vector3 (128.48f, 0.232f, -178.59f);
                    transform.eulerAngles = new Vector3 (-0.002729689f, 180.5933f, 1.226507f);
                    LevelCompleted=false;
	                Success = false;
	                print("level4");
	                rigidbody.velocity = new Vector3(0,0,0);
					Time.timeScale=1;
					PlayerPrefs.SetInt("IsLevel4Locked",1);
                     break;
             case 4:
					EndTime = 80+(int)Time.time;
                    transform.position = new Vector3 (40, 0.4f , 136);
                    transform.eulerAngles = new Vector3 (0.5396103f ,89.08f,1.052079f);
                    LevelCompleted=false;
	                Success = false;
	                rigidbody.velocity = new Vector3(0,0,0);
					Time.timeScale=1;
					PlayerPrefs.SetInt("IsLevel5Locked",1);
                     break;
             case 5:
					EndTime = 80+(int)Time.time;
                    transform.position = new Vector3 (3.530f , 4.83f,295.33f);
                    transform.eulerAngles = new Vector3 (356.3998f , 93.99993f ,2.49f);
                    LevelCompleted=false;
	                Success = false;
	                rigidbody.velocity = new Vector3(0,0,0);
					Time.timeScale=1;
					PlayerPrefs.SetInt("IsLevel6Locked",1);
                     break;
             case 6:
					EndTime = 80+(int)Time.time;
                    transform.position = new Vector3 (40, 0.4f , 136);
                    transform.eulerAngles = new Vector3 (0.5396103f ,89.08f,1.052079f);
                    LevelCompleted=false;
	                Success = false;
	                rigidbody.velocity = new Vector3(0,0,0);
					Time.timeScale=1;
					PlayerPrefs.SetInt("IsLevel7Locked",1);
                     break;

             }
	         // Also cleared after the switch, so the dialog closes whatever Levelno holds.
	         Success = false;
            
            
        }
        // Decrements Levelno before switching. For example, 3 becomes 2 and respawns at the level
        // 2 pose with 60 seconds. From 0 the value becomes -1, which matches no case.
        if (GUI.Button(new Rect( 0.33f *Screen.width, 0.48f*Screen.height , 0.12f * Screen.width, 0.15f * Screen.height), string.Empty,skins.customStyles[21]))
		 {
			 Level_Control.Levelno-- ;
             switch (Level_Control.Levelno) {
                    case 0:
						EndTime = 40+(int)Time.time;
					 	transform.position = new Vector3 (284,0.05f,134.6f);
				     	transform.eulerAngles = new Vector3 (0.5396103f ,1.491214f,0.4290599f);
						LevelCompleted=false;
	                    Success = false;
	                    rigidbody.velocity = new Vector3(0,0,0);
    					 Time.timeScale=1;
                     break;
                 case 1:
 						EndTime = 40+(int)Time.time;
                    		transform.position = new Vector3 (282.88f, 0 , -49.14f);
                             transform.eulerAngles = new Vector3 (0 , 360.7597f , 0);
                             LevelCompleted=false;
	                         Success = false;
	                         rigidbody.velocity = new Vector3(0,0,0);
							 Time.timeScale=1;
                     break;
                 case 2:
                 			EndTime = 60+(int)Time.time;
                          transform.position = new Vector3 (277.8917f, 6.029382f, -192.4345f);
                         	 transform.eulerAngles = new Vector3 (1.517365f, 388.1124f, 0.3673553f);
                         	   LevelCompleted=false;
	                         Success = false;
	                         rigidbody.velocity = new Vector3(0,0,0);
							 Time.timeScale=1;
                     break;
                 case 3:
                 			EndTime = 60+(int)Time.time;
		                     transform.position = new Vector3 (128.48f, 0.232f, -178.59f);
		                     transform.eulerAngles = new Vector3 (-0.002729689f, 180.5933f, 1.226507f);
		                       LevelCompleted=false;
	                         Success = false;
	                         rigidbody.velocity = new Vector3(0,0,0);
							 Time.timeScale=1;
                     break;
				case 4:
					EndTime = 80+(int)Time.time;
					transform.position = new Vector3 (40, 0.4f , 136);
					transform.eulerAngles = new Vector3 (0.5396103f ,89.08f,1.052079f);
					LevelCompleted=false;
					Success = false;
					rigidbody.velocity = new Vector3(0,0,0);
					Time.timeScale=1;
					break;
				case 5:
					EndTime = 80+(int)Time.time;
					transform.position = new Vector3 (3.530f , 4.83f,295.33f);
					transform.eulerAngles = new Vector3 (356.3998f , 93.99993f ,2.49f);
					LevelCompleted=false;
					Success = false;
					rigidbody.velocity = new Vector3(0,0,0);
					Time.timeScale=1;
					break;

             }
            
        }
            
            // Only the animated value is shown.
            GUI.Label( new Rect(Screen.width*.65f, Screen.height*.5f, Screen.width*.1f, Screen.height*.2f),((int)shownScore).ToString(), style);
        // Written on every GUI call while the dialog is shown. The value is the loaded scene's
        // build index plus one.
        PlayerPrefs.SetInt("Levels",Application.loadedLevel+1);
	}
	
   public void ShowGameOverDialog()
    {
    	// Writes the key on the first call only.
    	if(gameoverAd == true)
		{
			PlayerPrefs.SetInt("Gameover",1);
			gameoverAd = false;
		}
        isAdudioPlay=false;
        Time.timeScale = 0;
        GUI.DrawTexture(GameOverRect,GameOverTex);
        // Respawns at the current Levelno's pose with that case's time limit, for example 50
        // seconds for level 4, and clears GAME_OVER so the dialog closes.
        if (GUI.Button(new Rect( 0.55f*Screen.width, 0.5f*Screen.height , 0.11f * Screen.width, 0.15f * Screen.height), string.Empty,skins.customStyles[21]))
        {
			switch (Level_Control.Levelno) {
			case 0:
				EndTime = 40+(int)Time.time;
				transform.position = new Vector3 (284,0.05f,134.6f);
				transform.eulerAngles = new Vector3 (0.5396103f ,1.491214f,0.4290599f);
				LevelCompleted=false;
				Success = false;
				
				rigidbody.velocity = new Vector3(0,0,0);
				Time.timeScale=1;
				GameManager.GAME_OVER = false;
				break;
			case 1:
				EndTime = 40+(int)Time.time;
				transform.position = new Vector3 (282.88f, 0 , -49.14f);
				transform.eulerAngles = new Vector3 (0 , 360.7597f , 0);
				
				rigidbody.velocity = new Vector3(0,0,0);
				Time.timeScale=1;
				GameManager.GAME_OVER = false;
				break;
			case 2:
				EndTime = 60+(int)Time.time;
				transform.position = new Vector3 (277.8917f, 6.029382f, -192.4345f);
				transform.eulerAngles = new Vector3 (1.517365f, 388.1124f, 0.3673553f);
				rigidbody.velocity = new Vector3(0,0,0);
				Time.timeScale=1;
				GameManager.GAME_OVER = false;
				break;
			case 3:
				EndTime = 60+(int)Time.time;
				transform.position = new Vector3 (128.48f, 0.232f, -178.59f);
				transform.eulerAngles = new Vector3 (-0.002729689f, 180.5933f, 1.226507f);
				LevelCompleted=false;
				Success = false;
				rigidbody.velocity = new Vector3(0,0,0);
				Time.timeScale=1;
				GameManager.GAME_OVER = false;
				break;
			case 4:
				EndTime = 50+(int)Time.time;
				transform.position = new Vector3 (40, 0.4f , 136);
				transform.eulerAngles = new Vector3 (0.5396103f ,89.08f,1.052079f);
				GameManager.GAME_OVER = false;
				rigidbody.velocity = new Vector3(0,0,0);
				Time.timeScale=1;
				break;
			case 5:
				EndTime = 80+(int)Time.time;
				transform.position = new Vector3 (3.530f , 4.83f,295.33f);
				transform.eulerAngles = new Vector3 (356.3998f , 93.99993f ,2.49f);
				GameManager.GAME_OVER = false;
				rigidbody.velocity = new Vector3(0,0,0);
				Time.timeScale=1;
				break;
			case 6:
				EndTime = 80+(int)Time.time;
				transform.position = new Vector3 (40, 0.4f , 136);
				transform.eulerAngles = new Vector3 (0.5396103f ,89.08f,1.052079f);
				GameManager.GAME_OVER = false;
				rigidbody.velocity = new Vector3(0,0,0);
				Time.timeScale=1;
				break;
			}

		}

       // Loads the scene at build index 0.
       if (GUI.Button(new Rect( 0.35f*Screen.width, 0.5f*Screen.height , 0.11f * Screen.width, 0.15f * Screen.height), string.Empty,skins.customStyles[22]))
        {
            Application.LoadLevel(0);
            print("Goto Main");
        } 
   }

    public void ShowPauseGameDialog()
    {
        isAdudioPlay=false;
        Time.timeScale = 0;
        // Writes the key on the first call only.
        if(Pause == true)
		{
			PlayerPrefs.SetInt("Pause",1);
			Pause =false;
		}
        GUI.DrawTexture(GamePauseRect,GamePauseTex);
        if (GUI.Button(new Rect( 0.35f*Screen.width, 0.48f*Screen.height , 0.11f * Screen.width, 0.15f * Screen.height), string.Empty,skins.customStyles[22]))
        {
            Application.LoadLevel(0);
            print("Main Go to");
        }
        
        // Left of the menu button, so the two do not share a rect.
        if (GUI.Button(new Rect( 0.22f*Screen.width, 0.48f*Screen.height , 0.11f * Screen.width, 0.15f * Screen.height), string.Empty,skins.customStyles[22]))
        {
			switch (Level_Control.Levelno) {
            case 0:
				EndTime = 40+(int)Time.time;
		     	transform.position = new Vector3 (284,2.0f , 132.1f);
		     	transform.eulerAngles = new Vector3 (0,359.7881f,0);
		     	GameManager.GAME_PAUSED = false;
		        rigidbody.velocity = new Vector3(0,0,0);
		        Time.timeScale=1;
                break;
            case 1:
				EndTime = 40+(int)Time.time;
            	transform.position = new Vector3 (282.88f, 0 , -49.14f);
             	transform.eulerAngles = new Vector3 (0 , 360.7597f , 0);
             	GameManager.GAME_PAUSED = false;
		        rigidbody.velocity = new Vector3(0,0,0);
		        Time.timeScale=1;
                break;
            case 2:
				EndTime = 60+(int)Time.time;
             	transform.position = new Vector3 (277.8917f, 6.029382f, -192.4345f);
             	transform.eulerAngles = new Vector3 (1.517365f, 388.1124f, 0.3673553f);
             	GameManager.GAME_PAUSED = false;
		        rigidbody.velocity = new Vector3(0,0,0);
		        Time.timeScale=1;
                break;
            case 3:
				EndTime = 60+(int)Time.time;
            	transform.position = new Vector3 (128.48f, 0.232f, -178.59f);
             	transform.eulerAngles = new Vector3 (-0.002729689f, 180.5933f, 1.226507f);
           		GameManager.GAME_PAUSED = false;
		        rigidbody.velocity = new Vector3(0,0,0);
		        Time.timeScale=1;
                break;
            case 4:
				EndTime = 60+(int)Time.time;
             	transform.position = new Vector3 (1015.13f, 2.2f,1155.31f);
	            transform.eulerAngles = new Vector3 (358.9618f, 264.9511f , 359.4669f);
	            GameManager.GAME_PAUSED = false;
		        rigidbody.velocity = new Vector3(0,0,0);
		        Time.timeScale=1;
                break;
			case 5:
				EndTime = 80+(int)Time.time;
				transform.position = new Vector3 (3.530f , 4.83f,295.33f);
				transform.eulerAngles = new Vector3 (356.3998f , 93.99993f ,2.49f);
				GameManager.GAME_PAUSED = false;
				rigidbody.velocity = new Vector3(0,0,0);
				Time.timeScale=1;
				break;
			case 6:
				EndTime = 80+(int)Time.time;
				transform.position = new Vector3 (40, 0.4f , 136);
				transform.eulerAngles = new Vector3 (0.5396103f ,89.08f,1.052079f);
				GameManager.GAME_PAUSED = false;
				rigidbody.velocity = new Vector3(0,0,0);
				Time.timeScale=1;
				break;
            }
		}
        
        // Reloading the scene rebuilds this component, so instance fields return to their defaults
        // while static fields such as Total_Score keep their values.
        if (GUI.Button(new Rect( 0.55f*Screen.width, 0.48f*Screen.height , 0.11f * Screen.width, 0.15f * Screen.height), string.Empty,skins.customStyles[23]))
        { 
            Application.LoadLevel(Application.loadedLevelName);
            Time.timeScale = 1;
            GameManager.GAME_PAUSED = false;
            print("GotoRestart");
		}
    }
        public void ShowQuitDialog()
    {
        Time.timeScale =0;
        isAdudioPlay=false;
		
        GUI.DrawTexture(QuitRect, QuitTex);
        // Application.Quit has no effect in the editor.
        if (GUI.Button(new Rect( 0.62f*Screen.width,0.55f*Screen.height , 0.06f * Screen.width, 0.12f * Screen.height),"Yes",style))
            Application.Quit();
        // Clears the flag and resumes time, as the Escape key does.
        if (GUI.Button(new Rect( 0.52f*Screen.width, 0.55f*Screen.height , 0.06f * Screen.width, 0.12f * Screen.height),"No",style))
        {
            Time.timeScale = 1;
            GameManager.GAME_QUIT = false;
        }
    }
    
    /// <summary>
    /// Draws one button that only restores time scale to 1. It changes no level state.
    /// </summary>
    public void ShowNextLevel()
    {
        if (GUI.Button(new Rect( 0.35f*Screen.width, 0.48f*Screen.height , 0.11f * Screen.width, 0.15f * Screen.height), string.Empty,skins.customStyles[24]))
        {
            Time.timeScale = 1;
        }
    }
	
    public IEnumerator  WaitandResume ( float p   ) {
        Time .timeScale  = 0.1f;
        var pauseEndTime  =(Time .realtimeSinceStartup  +1);
        do {} while(Time .realtimeSinceStartup  < pauseEndTime );
        
        // WaitForSeconds counts scaled time, so at time scale 0.1 a p of 1 lasts about 10 real
        // seconds before the scale returns to 1.
        yield return new WaitForSeconds (p );
        Time .timeScale  =1;
    }
    
    /// <summary>
    /// Calls Awake by name after 5 seconds of scaled time, which applies the sound preference
    /// again.
    /// </summary>
    public void Main () {
          Invoke ("Awake" ,5);
	}
}
