// The example's build list: each scene made in code, as the editor's scene and inspector would set it up.
using System.Linq;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// The position in this array is the scene index that Build, LoadLevel and loadedLevel use.
	/// </summary>
	public static readonly string[] BuildList = { "MainMenue", "MissionSelection", "TheCity", "MainMenu", "1stlevel", "2ndlevel", "3rdlevel", "4thlevel", "5thlevel" };

	public static void Build(int index)
	{
		if (index == 0)
			Textures(Menu().AddComponent<MenueScript>(), "BG", "HelpTexture", "LoadingTex", "sound_ON_Tex", "Sound_OFF_Tex");
		else if (index == 1)
			MissionScreen();
		else if (index == 2)
			City();
		else if (index == 3)
			Menu().AddComponent<MenuScript>();
		else
		{
			// Every index above 3 is a level: Level_No is index - 3, so 1stlevel at index 4 gets 1
			// and 5thlevel at index 8 gets 5.
			var changer = Car().AddComponent<Level_Changer>();
			changer.Level_No = index - 3;
			changer.parkSign = Make("ParkSign", new Vector3(10, 0, 10)).transform;
		}
	}

	/// <summary>
	/// position is local to parent when one is given: FLPark at (-1, 1, 5.5) on the bus at (284,
	/// 0.05, 134.6) sits at (283, 1.05, 140.1) in the world while the bus is unturned.
	/// </summary>
	static GameObject Make(string name, Vector3 position = default, GameObject parent = null)
	{
		var g = new GameObject(name);
		g.transform.parent = parent?.transform;
		g.transform.localPosition = position;
		return g;
	}

	static GameObject Menu()
	{
		var menu = Make("Menu");
		menu.AddComponent<AudioSource>();
		return menu;
	}

	/// <summary>Gives each named inspector field a texture named after it.</summary>
	static void Textures(object script, params string[] fields)
	{
		// Sets public instance fields by name. A name that is not one makes GetField return null
		// and SetValue throw. The texture carries the field's name, which is what show and inspect
		// print.
		foreach (var f in fields)
			script.GetType().GetField(f).SetValue(script, new Texture2D { name = f });
	}

	static BoxCollider Box(string name, Vector3 position, Vector3 size)
	{
		var box = Make(name, position).AddComponent<BoxCollider>();
		box.size = size;
		return box;
	}

	static WheelCollider Wheel(string name, GameObject car, float x, float z) => Make(name, new Vector3(x, 0.5f, z), car).AddComponent<WheelCollider>();

	/// <summary>The level scenes' car, driven by CarControlScript.</summary>
	static GameObject Car()
	{
		var car = Make("Car");
		car.AddComponent<Rigidbody>();
		var control = car.AddComponent<CarControlScript>();
		control.WheelFL = Wheel("WheelFL", car, -0.8f, 1.3f);
		control.WheelFR = Wheel("WheelFR", car, 0.8f, 1.3f);
		control.WheelRL = Wheel("WheelRL", car, -0.8f, -1.3f);
		control.WheelRR = Wheel("WheelRR", car, 0.8f, -1.3f);
		control.MaxTorque = 50;
		return car;
	}

	static void MissionScreen()
	{
		var missions = Make("Missions").AddComponent<MissionSelection>();
		// Lock2 to Lock10, nine objects, are set by reflection because the field names differ only
		// by their number.
		for (int i = 2; i <= 10; i++)
			typeof(MissionSelection).GetField("Lock" + i).SetValue(missions, Make("Lock" + i));
		missions.Come_Soon = Make("Come_Soon");
		// Come_Soon starts inactive until a script calls SetActive on it.
		missions.Come_Soon.SetActive(false);
	}

	static void City()
	{
		Make("GameManager").AddComponent<GameManager>();
		var level = Make("LevelControl").AddComponent<Level_Control>();

		level.Car = Make("FakeCar", new Vector3(300, 0.5f, 150)).transform;

		var bus = Make("Bus", new Vector3(284, 0.05f, 134.6f));
		bus.AddComponent<Rigidbody>();
		bus.AddComponent<AudioSource>();
		bus.AddComponent<Camera>();
		// The body box spans x 282.7 to 285.3, y 0.05 to 3.05 and z 128.6 to 140.6 in the world.
		// Raycasts see only box colliders, so this is what a ray finds on the bus.
		var body = bus.AddComponent<BoxCollider>();
		body.center = new Vector3(0, 1.5f, 0);
		body.size = new Vector3(2.6f, 3, 12);
		var control = bus.AddComponent<buscontrol>();
		control.wheelFL = Wheel("WheelFL", bus, -1.1f, 4);
		control.wheelFR = Wheel("WheelFR", bus, 1.1f, 4);
		control.wheelRL = Wheel("WheelRL", bus, -1.1f, -4);
		control.wheelRR = Wheel("WheelRR", bus, 1.1f, -4);
		control.FLParkObj = Make("FLPark", new Vector3(-1, 1, 5.5f), bus).transform;
		control.FRParkObj = Make("FRPark", new Vector3(1, 1, 5.5f), bus).transform;
		control.RLParkObj = Make("RLPark", new Vector3(-1, 1, -5.5f), bus).transform;
		control.RRParkObj = Make("RRPark", new Vector3(1, 1, -5.5f), bus).transform;
		control.brakeLights = Make("BrakeLights", new Vector3(0, 1, -6), bus);
		// There are 25 custom styles, of which only 20 to 24 get backgrounds, named style20 to
		// style24. The others have none, so a GUI draw with one of them and no text shows an empty
		// name.
		control.skins = new GUISkin { name = "BusSkin", customStyles = Enumerable.Range(0, 25).Select(i => new GUIStyle()).ToArray() };
		for (int i = 20; i < 25; i++)
			control.skins.customStyles[i].normal.background = new Texture2D { name = "style" + i };
		Textures(control, "GareTexFwd", "GareTexRev", "GameOverTex", "GamePauseTex", "LevelCompTex", "QuitTex", "HideTex");
		control.maxTorque = 50;
		control.gearRatio = new[] { 20, 40, 60, 90 };

		var camera = Make("Main Camera", new Vector3(0, 1, -10));
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraControl>().target = bus.transform;

		// Ground is 10 tall and centred at -5, so its top face is at y 0.
		Box("Ground", new Vector3(0, -5, 0), new Vector3(4000, 10, 4000));
		for (int i = 1; i <= 6; i++)
			Box("ParkngCol_Level" + i, new Vector3(200 + 20 * i, 0.06f, 0), new Vector3(6, 0.1f, 14)).gameObject.tag = "Parking";
		Box("Bariers", new Vector3(500, 1, 500), new Vector3(10, 2, 1));
		Box("Traffic Cone", new Vector3(510, 0.5f, 500), new Vector3(0.5f, 1, 0.5f));
		Box("RoadCollider", new Vector3(520, 0.5f, 500), new Vector3(1, 1, 50));

		// The door's leaf is a child object holding the Animation, and OpenDoor's doorObject
		// points to it.
		var door = Box("Door", new Vector3(300, 1.5f, 200), new Vector3(4, 3, 1)).gameObject.AddComponent<OpenDoor>();
		door.doorObject = Make("DoorLeaf", default, door.gameObject);
		door.doorObject.AddComponent<Animation>();

		var skid = Make("Skidmarks");
		skid.AddComponent<MeshFilter>();
		skid.AddComponent<MeshRenderer>();
		skid.AddComponent<Skidmarks>();
	}
}
