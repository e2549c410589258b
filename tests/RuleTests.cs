// The rules, branches and error paths that the jobs rest on, related cases grouped.
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests : Play
{
	[Fact]
	public void ParkingNeedsAllFourPointsOverParkingAndAnyParkingNameCompletes()
	{
		// Both of these placements fail: a yaw of 10 at 218, and the shifted spot at 223.5,12.
		Do("load TheCity", "frames 1", "move Bus 218 0.05 0", "turn Bus 0 10 0", "frames 1");
		Assert.False(Drawn("LevelCompTex"));
		Do("move Bus 223.5 0.05 12", "turn Bus 0 0 0", "frames 1");
		Assert.False(Drawn("LevelCompTex"));
		// Once the collider is renamed to another ParkngCol_Level name, the mission still
		// completes, and Levelno stays 0.
		Object("ParkngCol_Level2").name = "ParkngCol_Level9";
		Do("move Bus 240 0.05 0", "turn Bus 0 0 0", "frames 1");
		Assert.True(Drawn("LevelCompTex"));
		Assert.Equal(0, Level_Control.Levelno);
	}

	[Fact]
	public void OnlyTheNamedObstaclesEndTheGame()
	{
		// Hitting Ground does not end the game, while Bariers and RoadCollider each do. The flag
		// is cleared between the two hits.
		Do("load TheCity", "frames 1", "hit Bus Ground");
		Assert.False(GameManager.GAME_OVER);
		Do("hit Bus Bariers");
		Assert.True(GameManager.GAME_OVER);
		GameManager.GAME_OVER = false;
		Do("hit Bus RoadCollider");
		Assert.True(GameManager.GAME_OVER);
	}

	[Fact]
	public void LiftingAnyTouchClearsThePedalsSpaceOverridesAndTheGearFlipsOnBeganOnly()
	{
		// With accelerator and brake pressed together, the brake wins. Ending a touch anywhere,
		// here 640,500, clears the brake and wheelInput.
		Do("load TheCity", "frames 1", "touch Began 1180 126", "touch Began 980 126", "frames 1");
		var bus = Script<buscontrol>("Bus");
		Assert.Equal(100, bus.wheelRL.brakeTorque);
		Do("touch Stationary 1180 126", "touch Ended 640 500", "frames 1");
		Assert.Equal(0, bus.wheelRL.brakeTorque);
		Assert.Equal(0, bus.wheelInput);
		// A stationary touch on the gear does not flip it. Space held with the accelerator keeps
		// motor torque at 0.
		Do("touch Stationary 1200 380", "frames 1", "touch Began 1180 126", "key Space down", "frames 1");
		Assert.Equal(0, bus.wheelFR.motorTorque);
		Assert.Equal(0, bus.wheelRR.motorTorque);
	}

	[Fact]
	public void HandbrakeInReverseBrakesTheRearAndGivesItFullGrip()
	{
		Do("load TheCity", "frames 1");
		var bus = Script<buscontrol>("Bus");
		// In reverse the handbrake brakes only the rear and sets rear sideways stiffness to 1,
		// replacing the 0.4 just set.
		bus.currentSpeed = -1;
		Do("call Bus buscontrol.SetRearSlip 0.3 0.4", "button Jump down", "call Bus buscontrol.HandBrake");
		Assert.Equal(100, bus.wheelRR.brakeTorque);
		Assert.Equal(0, bus.wheelFL.brakeTorque);
		Assert.Equal(1, bus.wheelRL.sidewaysFriction.stiffness);
	}

	[Fact]
	public void CityStartLeavesTheQuitFlag()
	{
		// The quit flag survives TheCity's start, so the dialog is drawn at once.
		GameManager.GAME_QUIT = true;
		Do("load TheCity", "frames 1");
		Assert.True(GameManager.GAME_QUIT);
		Assert.True(Drawn("QuitTex"));
	}

	[Fact]
	public void ClampAngleUnwrapsOneTurnThenClamps()
	{
		// -370 plus 360 is -10, which is clamped up to 10. 400 minus 360 is 40, which is in range.
		// 100 is clamped down to 80.
		Assert.Equal(10, CameraControl.ClampAngle(-370, 10, 80));
		Assert.Equal(40, CameraControl.ClampAngle(400, 10, 80));
		Assert.Equal(80, CameraControl.ClampAngle(100, 10, 80));
	}

	[Fact]
	public void ATouchBegunOnAControlBlocksOrbitingUntilItEndsAndPitchStopsAt80()
	{
		// A touch begun at 100,300 blocks orbiting, so yaw stays 0. Once it ends, the same input
		// orbits and a Mouse Y of -100 takes pitch to the limit of 80.
		Do("load TheCity", "frames 1", "axis Mouse X 10", "axis Mouse Y -100", "touch Began 100 300", "frames 1", "touch Moved 640 500", "frames 1");
		var camera = Object("Main Camera").transform;
		Assert.Equal(0, camera.eulerAngles.y);
		Do("touch Ended 100 300", "frames 1", "touch Moved 640 500", "frames 1");
		Assert.Equal(new Vector3(80, 30, 0).ToString(), camera.eulerAngles.ToString());
	}

	[Fact]
	public void SkidmarksSkipANegativeIntensityAndTheRingReusesTheOldestSlot()
	{
		Do("load TheCity", "frames 1");
		var skidmarks = Script<Skidmarks>("Skidmarks");
		// A negative intensity adds nothing and returns -1.
		Assert.Equal(-1, skidmarks.AddSkidMark(Vector3.zero, Vector3.up, -0.1f, 1, -1));
		int last = -1;
		// 1025 linked marks with z from 0 to 1024. The last one returns 1024.
		for (int i = 0; i <= 1024; i++)
			last = skidmarks.AddSkidMark(new Vector3(0, 0, i), Vector3.up, 1, 1, last);
		Assert.Equal(1024, last);
		Do("frames 1");
		var mesh = Script<MeshFilter>("Skidmarks").mesh;
		// The mesh then has 1022 quads, and the newest point, z 1024, is at vertex 2, the end of
		// the first quad.
		Assert.Equal(1022 * 4, mesh.vertices.Length);
		Assert.Equal(1024, mesh.vertices[2].z);
	}

	[Fact]
	public void AStoredSoundOtherThanTrueIsOffInBothMenus()
	{
		// "yes" is not "true", so sound reads as off. The pref is stored again before MainMenue so
		// that scene also reads "yes".
		PlayerPrefs.SetString("SOUND", "yes");
		Do("load MainMenu");
		Assert.False(MenuScript.soundp);
		PlayerPrefs.SetString("SOUND", "yes");
		Do("load MainMenue", "frames 1");
		Assert.True(AudioListener.pause);
	}

	[Fact]
	public void LevelCarSteersOnlyItsFrontPairFifteenDegreesAUnit()
	{
		// xAxis 0.5 gives 7.5 degrees on the front pair only.
		CarControlScript.xAxis = 0.5f;
		Do("load 1stlevel", "frames 1");
		var car = Script<CarControlScript>("Car");
		Assert.Equal(new[] { 7.5f, 7.5f, 0, 0 }, new[] { car.WheelFL, car.WheelFR, car.WheelRL, car.WheelRR }.Select(w => w.steerAngle));
	}

	[Fact]
	public void LevelCarOnTheSquaresEdgeIsOutside()
	{
		// 10.5,10 counts as outside, and 10.49,9.51 as inside.
		Do("load 1stlevel", "move Car 10.5 0 10", "frames 1");
		Assert.False(Level_Changer.collisionD);
		Do("move Car 10.49 0 9.51", "frames 1");
		Assert.True(Level_Changer.collisionD);
	}

	[Fact]
	public void LevelPopupRestartReloadsRunningAndMenuLoadsThePicker()
	{
		// 640,350 reloads 2ndlevel, index 5, with time back at 1. 640,450 loads MainMenu.
		Do("load 2ndlevel", "move Car 10 0 10", "frames 1", "click 640 350", "frames 1");
		Assert.Contains("Loaded scene 5 2ndlevel\nLoaded scene 5 2ndlevel", output.ToString().Replace("\r", ""));
		Assert.Equal(1, Time.timeScale);
		Do("move Car 10 0 10", "frames 1", "click 640 450", "frames 1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void FinishingAnEarlierLevelKeepsLaterLevelsOpen()
	{
		// With Levelcount already at 3, finishing 1stlevel leaves it at 3.
		buscontrol.Levelcount = 3;
		Do("load 1stlevel", "move Car 10 0 10", "frames 1");
		Assert.Equal(3, buscontrol.Levelcount);
	}
}
