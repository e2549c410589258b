// One short test a job of ../shared/jobs.md, played through the example's scenes.
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test drives the example's scenes with Do command strings, then checks statics, PlayerPrefs,
/// recorded draws and the captured console log. A click or key is normally followed by "frames 1"
/// so it is handled before the assertions run.
/// </summary>
public class JobTests : Play
{
	/// <summary>
	/// Bus position that several tests expect, compared exactly, after TheCity starts, a retry, a
	/// replay or mission 1 loads.
	/// </summary>
	static readonly Vector3 sceneSpawn = new Vector3(284, 0.05f, 134.6f);

	[Fact]
	public void MainMenuHelpSoundMoreEscapeAndPlay()
	{
		// The click at 750,650 is expected to bring up the help texture.
		Do("frames 1", "click 750 650", "frames 1");
		Assert.True(Drawn("HelpTexture"));
		// The click at 100,60 closes help, and the click at 450,650 turns sound off both ways: it
		// stores the string "false" under SOUND and pauses the AudioListener.
		Do("click 100 60", "frames 1", "click 450 650", "frames 1");
		Assert.True(Drawn("BG"));
		Assert.Equal("false", PlayerPrefs.GetString("SOUND"));
		Assert.True(AudioListener.pause);
		// Escape is pressed in the same frame as the 600,650 click, and the log must then hold
		// both an OpenURL and a Quit call, with Exit stored as 1.
		Do("click 600 650", "key Escape down", "frames 1");
		Assert.Contains("OpenURL", output.ToString());
		Assert.Contains("Quit", output.ToString());
		Assert.Equal(1, PlayerPrefs.GetInt("Exit"));
		// Play at 1000,400 draws the loading texture and moves to level index 1.
		Do("click 1000 400", "frames 1");
		Assert.True(Drawn("LoadingTex"));
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void PickerOpensLevelsFromLevelcountAndBackReloadsTheMenu()
	{
		// With Levelcount still 0 after the reset, the picker's 600,250 slot draws the lock and
		// stays on index 3. The log lines below show that index 3 is MainMenu.
		Do("load MainMenu", "frames 1", "click 1000 400", "frames 1", "click 600 250", "frames 1");
		Assert.True(Drawn("lock"));
		Assert.Equal(3, Application.loadedLevel);
		Do("click 100 560", "frames 1");
		// Two lines are expected, one from the load at the start and one from the back click at
		// 100,560, so back reloads the menu.
		Assert.Equal(2, Regex.Matches(output.ToString(), "Loaded scene 3 MainMenu").Count);
		// Raising the static to 1 makes the same 600,250 slot open 2ndlevel instead of the lock.
		buscontrol.Levelcount = 1;
		Do("click 1000 400", "frames 1", "click 600 250", "frames 1");
		Assert.Equal("2ndlevel", Application.loadedLevelName);
		// The 300,250 slot opens 1stlevel, checked here with Levelcount at 1.
		Do("load MainMenu", "frames 1", "click 1000 400", "frames 1", "click 300 250", "frames 1");
		Assert.Equal("1stlevel", Application.loadedLevelName);
	}

	[Fact]
	public void PickerMenuMusicSoundMoreAndQuit()
	{
		Do("load MainMenu", "frames 1", "click 400 650", "frames 1");
		Assert.Equal("false", PlayerPrefs.GetString("MUSIC"));
		Assert.False(Script<AudioSource>("Menu").isPlaying);
		// 100,60 then turns sound off, both in the pref and in the static MenuScript.soundp.
		Do("click 400 650", "frames 1", "click 100 60", "frames 1");
		Assert.True(Script<AudioSource>("Menu").isPlaying);
		Assert.Equal("false", PlayerPrefs.GetString("SOUND"));
		Assert.False(MenuScript.soundp);
		// 600,650 is expected to log OpenURL and 800,650 to log Quit.
		Do("click 600 650", "frames 1", "click 800 650", "frames 1");
		Assert.Contains("OpenURL", output.ToString());
		Assert.Contains("Quit", output.ToString());
	}

	[Fact]
	public void MissionScreenHidesUnlockedLocksAndStartsMissions()
	{
		// A stored 1 means the level is open: Lock3 is hidden while Lock2, which has no pref,
		// stays active.
		PlayerPrefs.SetInt("IsLevel3Locked", 1);
		// Calling LoadLevel_9 shows Come_Soon. It is still shown after 30 frames and hidden after
		// 70.
		Do("load MissionSelection", "call Missions MissionSelection.LoadLevel_9", "frames 30");
		Assert.False(Object("Lock3").active);
		Assert.True(Object("Lock2").active);
		Assert.True(Object("Come_Soon").active);
		Do("frames 40");
		Assert.False(Object("Come_Soon").active);
		// LoadLevel_4 stores 3 in Levelno, one less than its number, and loads TheCity.
		Do("call Missions MissionSelection.LoadLevel_4", "frames 1");
		Assert.Equal(3, Level_Control.Levelno);
		Assert.Equal("TheCity", Application.loadedLevelName);
		// Escape on mission selection leads back to level index 0.
		Do("load MissionSelection", "key Escape down", "frames 1");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void MissionOneAfterMissionThreeSpawnsAtTheScenePosition()
	{
		// Mission 3 runs first, so mission 1 must still place the bus at sceneSpawn after another
		// mission was loaded. Two frames follow each call.
		Do("load MissionSelection", "call Missions MissionSelection.LoadLevel_3", "frames 2");
		Do("load MissionSelection", "call Missions MissionSelection.LoadLevel_1", "frames 2");
		Assert.Equal(sceneSpawn, Object("Bus").transform.position);
	}

	[Fact]
	public void PedalsGearSpaceAndEditorKeysDriveTheBus()
	{
		// A touch at 1180,126 is the accelerator and gives 50 motor torque on all four wheels.
		Do("load TheCity", "frames 1", "touch Began 1180 126", "frames 1");
		var bus = Script<buscontrol>("Bus");
		Assert.All(new[] { bus.wheelFL, bus.wheelFR, bus.wheelRL, bus.wheelRR }, w => Assert.Equal(50, w.motorTorque));
		// Beginning a touch at 1200,380 flips the gear, so the next accelerator touch gives -50.
		Do("touch Ended 1180 126", "touch Began 1200 380", "frames 1", "touch Began 1180 126", "frames 1");
		Assert.Equal(-50, bus.wheelFL.motorTorque);
		// The 980,126 pedal sets a rear brake of 100 and zeroes motor torque. Ending that touch
		// clears both.
		Do("touch Began 980 126", "frames 1");
		Assert.Equal(100, bus.wheelRL.brakeTorque);
		Assert.Equal(0, bus.wheelFL.motorTorque);
		Do("touch Ended 980 126", "frames 1");
		Assert.Equal(0, bus.wheelRL.brakeTorque);
		Assert.Equal(0, bus.wheelRL.motorTorque);
		// Space brakes the rear at 100 and lights the brake lights.
		Do("key Space down", "frames 1");
		Assert.Equal(100, bus.wheelRR.brakeTorque);
		Assert.True(bus.brakeLights.active);
		// Only with the platform set to WindowsEditor do the axes drive: Vertical 1 gives 50
		// torque and Horizontal -1 gives -15 steer, which is 15 degrees per unit.
		Do("key Space up", "platform WindowsEditor", "axis Vertical 1", "axis Horizontal -1", "frames 1");
		Assert.Equal(50, bus.wheelRR.motorTorque);
		Assert.Equal(-15, bus.wheelFR.steerAngle);
	}

	[Fact]
	public void TiltSteersTheFrontWheelsOnAndroid()
	{
		// A tilt of 0.5 for 180 frames must steer the front-left wheel between 2 and 7.5. The
		// upper bound is 0.5 × 15 degrees.
		Do("load TheCity", "tilt 0.5 0 0", "frames 180");
		Assert.InRange(Script<buscontrol>("Bus").wheelFL.steerAngle, 2, 7.5f);
	}

	[Fact]
	public void CountdownEndsTheGameRetryRespawnsAndMenuLeaves()
	{
		// The countdown shows 40 at the start, and 2430 frames are enough for it to end the game.
		Do("load TheCity", "frames 1");
		Assert.True(Drawn("40"));
		Do("frames 2430");
		Assert.True(GameManager.GAME_OVER);
		Assert.True(Drawn("GameOverTex"));
		// The bus is moved to the origin first, so Retry at 750,400 is seen to respawn it at
		// sceneSpawn and restart the count at 40.
		Do("move Bus 0 0 0", "click 750 400", "frames 1");
		Assert.False(GameManager.GAME_OVER);
		Assert.Equal(sceneSpawn, Object("Bus").transform.position);
		Assert.True(Drawn("40"));
		// Hitting "Traffic Cone" ends the game, and 500,400 on the game-over screen loads index 0.
		Do("hit Bus Traffic Cone", "frames 1", "click 500 400", "frames 1");
		Assert.Equal(0, Application.loadedLevel);
		// Retry after hitting Bariers in mission 6 must clear GAME_OVER and leave time scale at 1.
		Do("load MissionSelection", "call Missions MissionSelection.LoadLevel_6", "frames 2", "hit Bus Bariers", "frames 1", "click 750 400", "frames 1");
		Assert.False(GameManager.GAME_OVER);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void MissionOneCountsDownFromFortyAfterTimeInTheMenus()
	{
		// 3000 menu frames before mission 1 must not shorten its countdown, which still starts at
		// 40.
		Do("frames 3000", "load MissionSelection", "call Missions MissionSelection.LoadLevel_1", "frames 2");
		Assert.True(Drawn("40"));
	}

	[Fact]
	public void ParkingCompletesTheMissionNextSpawnsTheNextAndReplayStepsBack()
	{
		// A bus at 220,0.05,0 with zero rotation, after 120 frames, completes mission 0: the
		// completion texture and 100 are drawn, and Levelno rises to 1.
		Do("load TheCity", "frames 1", "move Bus 220 0.05 0", "turn Bus 0 0 0", "frames 120");
		Assert.True(Drawn("LevelCompTex"));
		Assert.True(Drawn("100"));
		Assert.Equal(1, Level_Control.Levelno);
		// Next at 700,400 places the bus at the following mission's spawn and stores
		// IsLevel2Locked as 1, the value that shows a level as open.
		Do("click 700 400", "frames 1");
		Assert.Equal(new Vector3(282.88f, 0, -49.14f), Object("Bus").transform.position);
		Assert.Equal(1, PlayerPrefs.GetInt("IsLevel2Locked"));
		// After completing again, the 450,400 button steps Levelno from 1 back to 0 and respawns
		// at sceneSpawn. Total_Score reads 100 at this point.
		Do("move Bus 220 0.05 0", "turn Bus 0 0 0", "frames 1", "click 450 400", "frames 1");
		Assert.Equal(0, Level_Control.Levelno);
		Assert.Equal(sceneSpawn, Object("Bus").transform.position);
		Assert.Equal(100, buscontrol.Total_Score);
		// From Levelno 0 the same 450,400 click leads to Levelno 4 and the spawn at 40,0.4,136,
		// with no completion texture drawn.
		Do("move Bus 300 0.05 0", "frames 1", "click 450 400", "frames 1");
		Assert.Equal(4, Level_Control.Levelno);
		Assert.Equal(new Vector3(40, 0.4f, 136), Object("Bus").transform.position);
		Assert.False(Drawn("LevelCompTex"));
	}

	[Fact]
	public void PauseStopsTimeResumeRespawnsMenuLeavesAndRestartReloadsRunning()
	{
		// The 1200,80 button pauses: GAME_PAUSED is set, time scale is 0 and the pause texture is
		// drawn. 350,400 resumes.
		Do("load MissionSelection", "call Missions MissionSelection.LoadLevel_6", "frames 1", "click 1200 80", "frames 1");
		Assert.True(GameManager.GAME_PAUSED);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Drawn("GamePauseTex"));
		Do("click 350 400", "frames 1");
		Assert.False(GameManager.GAME_PAUSED);
		Assert.Equal(1, Time.timeScale);
		// Pausing and then choosing 750,400 reloads TheCity, which is index 2 and so appears twice
		// in the log, with time scale back at 1.
		Do("click 1200 80", "frames 1", "click 750 400", "frames 1");
		Assert.Equal(2, Regex.Matches(output.ToString(), "Loaded scene 2 TheCity").Count);
		Assert.Equal(1, Time.timeScale);
		// The extra frame lets the reloaded scene run before pausing again. 500,400 on the pause
		// screen loads index 0.
		Do("frames 1", "click 1200 80", "frames 1", "click 500 400", "frames 1");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void EscapeOpensTheQuitDialogNoResumesAndYesQuits()
	{
		// Escape draws the quit dialog and stops time. The 700,430 answer clears GAME_QUIT and
		// restores time.
		Do("load TheCity", "frames 1", "key Escape down", "frames 1");
		Assert.True(Drawn("QuitTex"));
		Assert.Equal(0, Time.timeScale);
		Do("click 700 430", "frames 1");
		Assert.False(GameManager.GAME_QUIT);
		Assert.Equal(1, Time.timeScale);
		// Escape in two frames in a row opens the dialog and then closes it, leaving time at 1.
		Do("key Escape down", "frames 1", "key Escape down", "frames 1");
		Assert.Equal(1, Time.timeScale);
		// The 820,430 answer logs Quit.
		Do("key Escape down", "frames 1", "click 820 430", "frames 1");
		Assert.Contains("Quit", output.ToString());
	}

	[Fact]
	public void HandbrakeAndSlipSetTorquesAndStiffness()
	{
		Do("load TheCity", "frames 1");
		var bus = Script<buscontrol>("Bus");
		// HandBrake is called directly with no frame between, so the speed is set by hand. At
		// speed 5 the front brakes get 100, rear forward stiffness drops to 0.05 and rear sideways
		// stiffness to 0.085.
		bus.currentSpeed = 5;
		Do("button Jump down", "call Bus buscontrol.HandBrake");
		Assert.Equal(100, bus.wheelFL.brakeTorque);
		Assert.Equal(0.05f, bus.wheelRR.forwardFriction.stiffness);
		Assert.Equal(0.085f, bus.wheelRL.sidewaysFriction.stiffness);
		// Releasing Jump clears the brake and puts rear forward stiffness back to 1.
		Do("button Jump up", "call Bus buscontrol.HandBrake");
		Assert.Equal(0, bus.wheelFR.brakeTorque);
		Assert.Equal(1, bus.wheelRL.forwardFriction.stiffness);
		// At speed -1, ReverseSlip sets front sideways stiffness to 0.085. SetRearSlip 0.3 0.4
		// leaves rear sideways at 0.4, so its second argument is the sideways value.
		bus.currentSpeed = -1;
		Do("call Bus buscontrol.ReverseSlip", "call Bus buscontrol.SetRearSlip 0.3 0.4");
		Assert.Equal(0.085f, bus.wheelFR.sidewaysFriction.stiffness);
		Assert.Equal(0.4f, bus.wheelRR.sidewaysFriction.stiffness);
	}

	[Fact]
	public void CameraStartsBehindTheBusAndADragOrbitsIt()
	{
		Do("load TheCity", "frames 1");
		var camera = Object("Main Camera").transform;
		// The camera starts at a lower z than the spawn, with zero yaw.
		Assert.True(camera.position.z < sceneSpawn.z);
		Assert.Equal(0, camera.eulerAngles.y);
		// A Mouse X of 10 with a moved touch gives angles of 10,30,0, compared as formatted
		// strings rather than exact floats.
		Do("axis Mouse X 10", "touch Moved 640 500", "frames 1");
		Assert.Equal(new Vector3(10, 30, 0).ToString(), camera.eulerAngles.ToString());
	}

	[Fact]
	public void LevelCarLowersItsCentreDrivesAndBrakes()
	{
		// In 1stlevel the Vertical axis gives no torque until the platform is WindowsEditor. The
		// car's centre of mass sits at y -0.5.
		Do("load 1stlevel", "axis Vertical 1", "frames 1");
		var car = Script<CarControlScript>("Car");
		Assert.Equal(-0.5f, car.rigidbody.centerOfMass.y);
		Assert.Equal(0, car.WheelFL.motorTorque);
		Do("platform WindowsEditor", "frames 1");
		Assert.All(new[] { car.WheelFL, car.WheelFR, car.WheelRL, car.WheelRR }, w => Assert.Equal(50, w.motorTorque));
		// Space logs "Brake Pressed" and holds 200 rear brake and zero torque over the next frame
		// as well. Releasing it logs "Brake Up" and clears the brake.
		Do("key Space down", "frames 1");
		Assert.Contains("Brake Pressed", output.ToString());
		Assert.Equal(200, car.WheelRL.brakeTorque);
		Assert.Equal(0, car.WheelRR.motorTorque);
		Do("frames 1");
		Assert.Equal(200, car.WheelRL.brakeTorque);
		Assert.Equal(0, car.WheelFR.motorTorque);
		Do("key Space up", "frames 1");
		Assert.Contains("Brake Up", output.ToString());
		Assert.Equal(0, car.WheelRL.brakeTorque);
	}

	[Fact]
	public void SkidmarksLinkIntoAStripOfQuads()
	{
		// The second mark passes 0, the index returned by the first, so the two are linked. The
		// log ends with the indices 0 and 1.
		Do("load TheCity", "frames 1", "call Skidmarks Skidmarks.AddSkidMark 0 0 0 0 1 0 0.5 1 -1", "call Skidmarks Skidmarks.AddSkidMark 0 0 1 0 1 0 0.5 1 0", "frames 1");
		Assert.EndsWith("0\n1\n", output.ToString().Replace("\r", ""));
		var mesh = Script<MeshFilter>("Skidmarks").mesh;
		// One linked pair makes a single quad: 4 vertices and the triangles 0,2,1 and 2,3,1.
		Assert.Equal(4, mesh.vertices.Length);
		Assert.Equal(0, mesh.vertices[0].z);
		Assert.Equal(new[] { 0, 2, 1, 2, 3, 1 }, mesh.triangles);
	}

	[Fact]
	public void DoorOpensOnTheFirstEntryOnly()
	{
		// The first entry plays the door. After it is stopped by hand, a second entry leaves it
		// stopped.
		Do("load TheCity", "frames 1", "enter Door Bus");
		var door = Object("DoorLeaf").animation;
		Assert.True(door.isPlaying);
		door.isPlaying = false;
		Do("enter Door Bus");
		Assert.False(door.isPlaying);
	}

	[Fact]
	public void CityStartClearsTheFlagsAndHidesTheFakeCar()
	{
		// Both flags are set before the load, and TheCity's start must clear them and hide
		// FakeCar.
		GameManager.GAME_OVER = GameManager.GAME_PAUSED = true;
		Do("load TheCity", "frames 1");
		Assert.False(GameManager.GAME_OVER || GameManager.GAME_PAUSED);
		Assert.False(Object("FakeCar").active);
	}

	[Fact]
	public void ParkedLevelCarShowsThePopupAndOpensTheNextLevel()
	{
		// Moving the car to 10,0,10 in 1stlevel stops time, draws the popup and stores 5 under
		// Level.
		Do("load 1stlevel", "frames 1", "move Car 10 0 10", "frames 1");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Drawn("f_LevelC"));
		Assert.Equal(5, PlayerPrefs.GetInt("Level"));
		// 640,250 opens 2ndlevel. Afterwards the picker's 600,250 slot loads index 5, the index
		// the log shows for 2ndlevel.
		Do("click 640 250", "frames 1");
		Assert.Equal("2ndlevel", Application.loadedLevelName);
		Do("load MainMenu", "frames 1", "click 1000 400", "frames 1", "click 600 250", "frames 1");
		Assert.Equal(5, Application.loadedLevel);
	}
}
