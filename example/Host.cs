// The console start. It plays the part of Unity's player: it builds each scene when the game loads
// it, runs the frame loop, and feeds the game what the player and the physics would, typed one
// command a line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	/// <summary>
	/// Each frame adds this many seconds at timeScale 1; wait turns seconds into frames with it, so
	/// "wait 1.1" runs 55 frames.
	/// </summary>
	public const float frameTime = 0.02f;
	/// <summary>
	/// Name to object for the scene being built; cleared by each Build, and a name made twice keeps
	/// only the later object here while both stay in the scene.
	/// </summary>
	static Dictionary<string, GameObject> made = new Dictionary<string, GameObject> ();

	public static void Main ()
	{
		// Set before Start, so saved values are read from this file and each SetInt writes it
		// back.
		PlayerPrefs.file = "PlayerPrefs.txt";
		Start ();
		string line;
		// The loop ends when a script quits or input runs out; a bad line, such as a missing word,
		// an unparsable number or an inactive object, is printed and play goes on.
		while (!Player.quit && (line = Console.ReadLine ()) != null) {
			try {
				Command (line);
			} catch (Exception e) {
				Console.WriteLine (e.Message);
			}
		}
	}

	/// <summary>
	/// Loads scene 0, the main menu.
	/// </summary>
	public static void Start ()
	{
		Player.scenes = new string[] { "1MainMenu", "2Levels", "3gamePlay" };
		// build must be set before the first LoadScene, which calls it; clearing quit lets play
		// start again after Application.Quit.
		Player.build = Build;
		Player.quit = false;
		Player.LoadScene (Player.scenes [0]);
	}

	/// <summary>
	/// Runs one command, then one frame, or as many frames as wait asks for.
	/// </summary>
	public static void Command (string line)
	{
		// A blank line returns here without running a frame.
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		switch (w [0]) {
		case "click":
			// A fourth word becomes an int argument, so "click Levels level 3" calls level with 3;
			// with three words the message gets null.
			Active (w [1]).SendMessage (w [2], w.Length > 3 ? (object)int.Parse (w [3]) : null);
			break;
		case "key":
			// The key is held for exactly one frame, the only one this command runs, then
			// released.
			Player.keys.Add (Enum.Parse<KeyCode> (w [1]));
			Player.Frame (frameTime);
			Player.keys.Clear ();
			return;
		case "enter":
			// The first object receives the trigger and the second enters, passed as its Collider,
			// which every object built by Make has.
			Active (w [1]).SendMessage ("OnTriggerEnter", Active (w [2]).GetComponent<Collider> ());
			break;
		case "hit":
			Active (w [1]).SendMessage ("OnCollisionEnter", new Collision (Active (w [2])));
			break;
		case "place":
			Transform t = Active (w [1]).transform;
			// World position; an optional fifth word sets only the yaw, keeping the x and z
			// angles.
			t.position = new Vector3 (Number (w [2]), Number (w [3]), Number (w [4]));
			if (w.Length > 5)
				t.eulerAngles = new Vector3 (t.eulerAngles.x, Number (w [5]), t.eulerAngles.z);
			break;
		case "wait":
			// Rounds to whole frames, e.g. 4.5 / 0.02 gives 225; zero or less runs none, and
			// returning skips the frame below.
			for (int i = (int)Math.Round (Number (w [1]) / frameTime); i > 0; i--)
				Player.Frame (frameTime);
			return;
		case "show":
			// The name is the rest of the line, so "show Stop 3D" works; show runs no frame.
			Show (line.Substring (line.IndexOf ("show") + 4).Trim ());
			return;
		default:
			throw new ArgumentException ("unknown command: " + line);
		}
		// click, enter, hit and place each end with one frame, so Update and coroutines started by
		// the message move on before the next command.
		Player.Frame (frameTime);
	}

	static float Number (string text)
	{
		return float.Parse (text, CultureInfo.InvariantCulture);
	}

	static GameObject Active (string name)
	{
		// Find sees only objects active in the hierarchy, so an object under an inactive parent is
		// an error too.
		GameObject go = GameObject.Find (name);
		if (go == null)
			throw new ArgumentException ("no active object " + name);
		return go;
	}

	/// <summary>
	/// Prints every object of that name, active or not, with its scripts' public fields.
	/// </summary>
	static void Show (string name)
	{
		// Player.objects includes inactive objects, and every object sharing the name is printed.
		foreach (GameObject go in Player.objects.Where (o => o.name == name)) {
			Transform t = go.transform;
			Console.WriteLine (name + ": " + (go.activeSelf ? "active" : "inactive") + ", tag " + go.tag + ", parent " + (t.parent == null ? "none" : t.parent.name)
				+ ", position " + t.position
				+ ", local " + t.localPosition + ", rotation " + t.eulerAngles + ", scale " + t.localScale);
			// Transform and the plain Collider every object gets are skipped; of the rest only
			// public instance fields print, leaving out gameObject, enabled and other fields
			// declared on Component or MonoBehaviour.
			foreach (Component c in go.GetComponents<Component> ().Where (c => !(c is Transform) && c.GetType () != typeof (Collider)))
				Console.WriteLine ("  " + c.GetType ().Name + ": " + string.Join (", ", c.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)
					.Where (f => f.DeclaringType != typeof (Component) && f.DeclaringType != typeof (MonoBehaviour)).Select (f => f.Name + " " + Text (f.GetValue (c)))));
		}
	}

	/// <summary>
	/// Objects and components print by their object's name and lists as bracketed names, so levelB
	/// shows "[levelB1 ... levelB8]"; a string stays whole and null prints "null".
	/// </summary>
	static string Text (object value)
	{
		if (value is GameObject go)
			return go.name;
		if (value is Component c)
			return c.gameObject.name;
		if (value is IEnumerable list && !(value is string))
			return "[" + string.Join (" ", list.Cast<object> ().Select (Text)) + "]";
		return Convert.ToString (value ?? "null", CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Builds the named scene: one object for every name its scripts look up, each script on its
	/// object, and the inspector fields that the scripts read.
	/// </summary>
	static void Build (string scene)
	{
		// Build runs inside LoadScene before any Start, so every field a script may read in Start
		// is filled before this returns.
		made.Clear ();
		if (scene == "1MainMenu") {
			Make ("MainMenu Play RateUs MainBox");
			At ("Play", -1.64f, -3f, 0);
			At ("RateUs", 1.61f, -3f, 0);
			At ("MainBox", 0, 10f, 0);
			Add<MainMenuEffects> ("MainMenu");
		} else if (scene == "2Levels") {
			Make ("Levels loadingMenu " + Series ("lock", 1, 8) + Series ("level", 1, 8));
			Make ("barInner", "loadingMenu");
			Add<tk2dClippedSprite> ("barInner");
			foreach (GameObject level in All (Series ("level", 1, 8)))
				level.transform.position = new Vector3 (0, -5f, 0);
			// Hidden before the script is added; the script gets it as a field, since Find cannot
			// reach an inactive object.
			made ["loadingMenu"].SetActive (false);
			Add<LevelsEffects> ("Levels").loadingMenu = made ["loadingMenu"];
		} else {
			BuildGamePlay ();
		}
	}

	static void BuildGamePlay ()
	{
		Make ("Track map controls fade timetxt Timer pause camera LevelComplete Congrats GameOver bar Stop PakingPoint DeliveryPoint"
			+ " showCont CraneMachine Excavator1 Lifter Hand Hand2 DigPoint dumCol Path3 Path5 Path9 rcccam craneCam TruckBed TruckSlabs"
			+ " TruckSlabs1 arrowPoint51 button5 RepositionPoint trainPicker train trainDrop DestButton destPoint Tags tutorial water"
			+ " LoopRotate scaleArrow pointArrow road truck2 car6 car7 car8 truck3 car11 car12 hurdle TrafficCar terrain liftCont1 liftCont2"
			+ " Model_Trucks_Flatbed Model_Trucks_Flatbed1 Model_Trucks_Flatbed2 Model_Trailer Model_Misc_Buggy cont1 cont2 cont3"
			+ " Slab1 Slab2 Slab3 Cement1 Cement2 Brick1 Brick2" + Series ("pathcollider", 2, 6) + Series ("btn", 1, 4)
			+ Series ("btnArrow", 1, 4) + Series ("arrow", 1, 4) + Series ("tag", 1, 5) + Series ("levelB", 1, 8) + Series ("slot", 1, 4));
		// Made inactive, so Find cannot reach them until they are activated.
		Make ("PumpAnim tireAnim craneArrows dumTrain DTrain" + Series ("Trains", 1, 3) + Series ("Container", 1, 4), null, false);
		Make ("Stop 3D");
		// A child is made at the world origin, keeps that world position when parented and then
		// moves with its parent, so Slabs ends at (20, 0, 0) once the buggy is moved there below.
		Make ("Colliders", "Model_Trucks_Flatbed");
		Make ("tRod huk", "CraneMachine");
		Make ("dumCont", "Lifter");
		Make ("Slabs SlabContainer", "Model_Misc_Buggy");
		Make ("tempSlab", "Slabs");
		// Make returns the last object, so only barBox is hidden, and filling, made under it,
		// starts hidden with it.
		Make ("barBox", "bar").SetActive (false);
		Make ("filling", "barBox");
		Make ("rail1 rail2", "TruckSlabs");
		Make ("rail3 rail4", "TruckSlabs1");
		Make (Series ("Path3_", 1, 6), "Path3");
		Make ("Path5_1", "Path5").SetActive (false);
		Make ("Path9_1", "Path9");
		Tag ("pickCont", "cont1 cont2 cont3");
		Tag ("liftCont", "liftCont1 liftCont2");
		Tag ("slabs", "Slab1 Slab2 Slab3");
		Tag ("cements", "Cement1 Cement2");
		Tag ("Bricks", "Brick1 Brick2");
		Tag ("train", "train");
		Tag ("dumTrain", "dumTrain");
		Tag ("hurdle", "hurdle");
		Tag ("TrafficCar", "TrafficCar");
		Tag ("terrain", "terrain");
		foreach (GameObject vehicle in All ("Model_Trucks_Flatbed Model_Trucks_Flatbed1 Model_Trucks_Flatbed2 Model_Trailer Model_Misc_Buggy"))
			vehicle.AddComponent<Rigidbody> ();
		foreach (GameObject arrow in All ("arrowPoint51 road" + Series ("btnArrow", 1, 4)))
			arrow.AddComponent<MeshRenderer> ();
		// Only arrowPoint51 starts with its renderer off.
		made ["arrowPoint51"].GetComponent<MeshRenderer> ().enabled = false;
		foreach (GameObject hidden in All ("destPoint" + Series ("tag", 1, 5)))
			hidden.transform.localScale = Vector3.zero;
		foreach (GameObject panel in All ("LevelComplete Congrats GameOver"))
			At (panel.name, 0, 10f, 0);
		At ("Timer", 0, 2.3f, 0);
		At ("pause", 0, 0.2f, 0);
		At ("Stop", 50f, 0, 50f);
		At ("Model_Misc_Buggy", 20f, 0, 0);
		At ("Lifter", 60f, 0, 90f);
		made ["scaleArrow"].transform.localScale = new Vector3 (0.02f, 0.02f, 0.02f);
		At ("dumCont", 60f, 1.5f, 90.5f);
		made ["Excavator1"].transform.eulerAngles = new Vector3 (-90f, 0, 0);
		At ("tempSlab", 20f, 1f, 2f);
		// slot1 to slot4 sit at x 11 to 14, y 2, where the slab tests expect slabs to land.
		for (int i = 1; i <= 4; i++)
			At ("slot" + i, 10f + i, 2f, 0);
		Add<tk2dClippedSprite> ("filling");
		Add<KGFMapSystem> ("map");
		Add<Renderer> ("fade");
		Add<Text> ("timetxt");

		trackGameObjects track = Add<trackGameObjects> ("Track");
		Collider col = made ["Colliders"].GetComponent<Collider> ();
		track.col = col;
		track.map = made ["map"];
		track.levelB = All (Series ("levelB", 1, 8));
		track.controls = made ["controls"];
		track.fadeScreen = made ["fade"].GetComponent<Renderer> ();
		track.timetxt = made ["timetxt"].GetComponent<Text> ();

		collisionDetector parking = Add<collisionDetector> ("PakingPoint");
		parking.track = made ["Track"];
		parking.rcccam = made ["rcccam"];
		parking.PumpAnim = made ["PumpAnim"];
		checkDistance stop = Add<checkDistance> ("Stop");
		stop.bar = made ["barBox"];
		stop.filling = made ["filling"];
		stop.player = made ["Model_Trucks_Flatbed"];
		deliveryPoint delivery = Add<deliveryPoint> ("DeliveryPoint");
		delivery.rcccam = made ["rcccam"];
		delivery.cams = All ("craneCam");
		delivery.trains = All (Series ("Trains", 1, 3));
		delivery.tireAnim = made ["tireAnim"];
		dropContainer drop = Add<dropContainer> ("showCont");
		drop.Containers = All (Series ("Container", 1, 4));
		drop.arrows = All (Series ("arrow", 1, 4));
		drop.col = col;
		pickContainers pick = Add<pickContainers> ("huk");
		pick.col = made ["craneArrows"];
		// Arrays are shared, not copied: pick and drop hold one arrow array, as trains and
		// delivery hold one train array.
		pick.Arrws = drop.arrows;
		Add<liftContainer> ("Lifter").dumCont = made ["dumCont"];
		liftSlab lift = Add<liftSlab> ("SlabContainer");
		lift.tempSlab = made ["tempSlab"];
		lift.col = made ["TruckBed"];
		loadSlabs load = Add<loadSlabs> ("TruckBed");
		load.slab1 = made ["slot1"];
		load.slab2 = made ["slot2"];
		load.slab3 = made ["slot3"];
		load.slab4 = made ["slot4"];
		repositionVehicle swap = Add<repositionVehicle> ("RepositionPoint");
		swap.Pos = new Vector3 (30f, 0, 5f);
		swap.rot = new Vector3 (0, 90f, 0);
		swap.FirstCarname = "Model_Trucks_Flatbed1";
		swap.SecondCarName = "Model_Misc_Buggy";
		Add<pickTrain> ("trainPicker").dumTrain = made ["dumTrain"];
		showTrain trains = Add<showTrain> ("trainDrop");
		trains.DTrain = made ["DTrain"];
		trains.Trains = delivery.trains;
		trains.col = col;
		Add<pathcollider2> ("pathcollider2");
		Add<pathcollider3> ("pathcollider3");
		Add<pathcollider4> ("pathcollider4");
		Add<pathcollider5> ("pathcollider5");
		Add<pathcollider6> ("pathcollider6");
		Add<diggingProcess> ("DigPoint");
		Add<showDest> ("DestButton");
		Add<tagScrript> ("Tags");
		Add<showCollider> ("tutorial");
		Add<waterGameOver> ("water");
		Add<hurdleDectecter> ("Model_Trucks_Flatbed");
		Add<terrainGameOver> ("Model_Trucks_Flatbed");
		Add<LoopRotate> ("LoopRotate");
		Add<rotateStop> ("Stop 3D");
		Add<scaleArrow> ("scaleArrow");
		Add<pointArrow> ("pointArrow").name = "pointArrow";
		made ["road"].AddComponent<repeattex> ().scrollSpeed = 0.5f;
	}

	/// <summary>
	/// Makes an object for each name, each with a collider, under the named parent.
	/// </summary>
	static GameObject Make (string names, string parent = null, bool active = true)
	{
		GameObject go = null;
		// Split on spaces except for "Stop 3D"; the leading spaces Series adds are dropped as
		// empty entries.
		foreach (string name in names == "Stop 3D" ? new[] { names } : names.Split (' ', StringSplitOptions.RemoveEmptyEntries)) {
			go = new GameObject (name);
			go.AddComponent<Collider> ();
			go.SetActive (active);
			if (parent != null)
				go.transform.parent = made [parent].transform;
			made [name] = go;
		}
		return go;
	}

	static string Series (string prefix, int first, int last)
	{
		// Each name gets a leading space, e.g. Series ("lock", 1, 3) is " lock1 lock2 lock3", so
		// series join directly; last below first - 1 throws from Enumerable.Range.
		return string.Concat (Enumerable.Range (first, last - first + 1).Select (i => " " + prefix + i));
	}

	static GameObject[] All (string names)
	{
		return names.Split (' ', StringSplitOptions.RemoveEmptyEntries).Select (name => made [name]).ToArray ();
	}

	static T Add<T> (string name) where T : Component, new()
	{
		return made [name].AddComponent<T> ();
	}

	static void Tag (string tag, string names)
	{
		foreach (GameObject go in All (names))
			go.tag = tag;
	}

	static void At (string name, float x, float y, float z)
	{
		// World position; under a parent the local position is worked back from the parent's
		// position, rotation and scale.
		made [name].transform.position = new Vector3 (x, y, z);
	}
}
