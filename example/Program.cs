/*
 * Drives the level from the console. Command-line words set the platform or seed integer
 * PlayerPrefs, and Build creates every object the level needs and wires QuestManager's fields.
 * Each input line then advances time, presses a key or calls a public QuestManager method by
 * reflection. Time moves only in 0.05-second frames through Engine.Step. After every frame,
 * LoadAsked rebuilds the level if the game asked for this same level, and ends the run for any
 * other level. QuestManager is looked up afresh on each use because every reload replaces all
 * objects.
 */
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The host: builds the level "CrazyLevelScene" as its scene would and runs frames from typed lines.
public class Program
{
	public static void Main (string[] args)
	{
		// Each argument is either android or key=value. For example, score=5 stores the integer 5
		// under score, while an argument without '=' or with a non-integer value throws before the
		// level is built.
		foreach (string arg in args)
		{
			if (arg == "android")
			{
				Application.platform = RuntimePlatform.Android;
			}
			else
			{
				string[] pair = arg.Split ('=');
				PlayerPrefs.SetInt (pair [0], int.Parse (pair [1]));
			}
		}
		Load ();
		string line;
		while ((line = Console.ReadLine ()) != null)
		{
			// Anything after # is dropped and runs of spaces collapse, so "wait 1.5  # settle"
			// gives the words wait and 1.5; blank or comment-only lines are skipped.
			string[] words = line.Split ('#') [0].Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
			{
				continue;
			}
			// A false result means a level outside this project was requested, so the program
			// stops reading input.
			if (words [0] == "wait" && !Run (float.Parse (words [1], CultureInfo.InvariantCulture)))
			{
				return;
			}
			if (words [0] == "key" && !Press ((KeyCode)Enum.Parse (typeof(KeyCode), words [1])))
			{
				return;
			}
			// Any other first word is taken as a QuestManager method name, with the remaining
			// words as its arguments.
			if (words [0] != "wait" && words [0] != "key")
			{
				Call (words);
			}
		}
	}

	public static QuestManager Load ()
	{
		Engine.Load (Build);
		return Manager ();
	}

	public static QuestManager Manager ()
	{
		return Find ("QuestManager").GetComponent<QuestManager> ();
	}

	public static GameObject Find (string name)
	{
		return Engine.objects.Find (item => item.name == name);
	}

	public static bool Run (float seconds)
	{
		// The wait is cut into whole 0.05-second frames, rounded: 1.5 seconds gives 30 frames,
		// while 0.02 rounds to none and does nothing.
		for (int a = 0; a < Math.Round (seconds / 0.05f); a++)
		{
			Engine.Step (0.05f);
			if (!LoadAsked ())
			{
				return false;
			}
		}
		return true;
	}

	public static bool Press (KeyCode key)
	{
		Engine.Press (key, 0.05f);
		return LoadAsked ();
	}

	/// <summary>
	/// Returns true when no level is pending, or when the pending one is this level, which is then
	/// rebuilt; Engine.Load clears levelToLoad, so the same request is not handled twice. A load by
	/// index matches when it equals Application.loadedLevel. PlayerPrefs are not cleared by a
	/// rebuild, so saved values carry over.
	/// </summary>
	static bool LoadAsked ()
	{
		if (Engine.levelToLoad == null)
		{
			return true;
		}
		if (Engine.levelToLoad == "CrazyLevelScene" || Engine.levelToLoad == Application.loadedLevel.ToString ())
		{
			Load ();
			return true;
		}
		Console.WriteLine (Engine.levelToLoad + " is not part of this project; the example ends.");
		return false;
	}

	static void Call (string[] words)
	{
		// GetMethod matches public methods by name alone, so an overloaded name throws instead of
		// being chosen by argument count.
		MethodInfo method = typeof(QuestManager).GetMethod (words [0]);
		if (method == null)
		{
			Console.WriteLine ("QuestManager has no public method " + words [0]);
			return;
		}
		ParameterInfo[] parameters = method.GetParameters ();
		object[] arguments = new object[parameters.Length];
		// Each word after the method name fills one parameter in order; too few words throw and
		// extra words are ignored. GameObject and Transform parameters are resolved by object
		// name: an unknown name gives a null GameObject but throws for a Transform. Other types go
		// through Convert.ChangeType with the invariant culture, so "2.5" becomes a float.
		for (int a = 0; a < parameters.Length; a++)
		{
			Type type = parameters [a].ParameterType;
			if (type == typeof(GameObject))
			{
				arguments [a] = Find (words [a + 1]);
			}
			else if (type == typeof(Transform))
			{
				arguments [a] = Find (words [a + 1]).transform;
			}
			else
			{
				arguments [a] = Convert.ChangeType (words [a + 1], type, CultureInfo.InvariantCulture);
			}
		}
		object result = method.Invoke (Manager (), arguments);
		if (method.ReturnType != typeof(void))
		{
			Console.WriteLine (result);
		}
	}

	/// <summary>
	/// Activity is set before parenting, and an active child under an inactive parent still counts
	/// as inactive, because the parent chain is checked.
	/// </summary>
	static GameObject Make (string name, bool active, GameObject parent = null)
	{
		GameObject item = new GameObject (name);
		item.SetActive (active);
		if (parent != null)
		{
			item.transform.parent = parent.transform;
		}
		return item;
	}

	static Image Window (string name, bool active, bool withText = false)
	{
		Image window = Make (name, active).AddComponent<Image> ();
		if (withText)
		{
			Make ("Text", true, window.gameObject).AddComponent<Text> ();
		}
		return window;
	}

	/// <summary>
	/// Enemies are children of their zone, so they count as active only while the zone is.
	/// </summary>
	static GameObject Zone (string name, bool active, params string[] enemies)
	{
		GameObject zone = Make (name, active);
		foreach (string enemy in enemies)
		{
			Make (enemy, true, zone);
		}
		return zone;
	}

	public static void Build ()
	{
		GameObject manager = Make ("QuestManager", true);
		QuestManager quest = manager.AddComponent<QuestManager> ();
		dogsactive dogs = manager.AddComponent<dogsactive> ();
		manager.AddComponent<Quests> ();
		manager.AddComponent<Tutorials> ().tutorialBox = Window ("tutorialBox", false);
		manager.AddComponent<CollectionQuest> ().collectables = new GameObject[] { Make ("Coin", true), Make ("Coin", true), Make ("Coin", true) };
		manager.AddComponent<CLProgress> ();
		manager.AddComponent<Tranformation> ();
		manager.AddComponent<QuestProgress> ();
		manager.AddComponent<watchvideo> ();
		manager.AddComponent<AudioSource> ();

		string[] models = { "GermanShepherd", "Spider", "Robot" };
		// Players, cameras, joysticks and arrows share one index per model, and dogsactive uses
		// gameplay.count to pick the single active set.
		GameObject[] players = new GameObject[3];
		dogs.cameras = new GameObject[3];
		dogs.joysticks = new GameObject[3];
		quest.arrow = new GameObject[3];
		for (int a = 0; a < 3; a++)
		{
			GameObject player = players [a] = Make (models [a], true);
			player.tag = "Player";
			player.AddComponent<StatusC> ();
			player.AddComponent<PlayerInputControllerC> ();
			player.AddComponent<FuriousAttack> ().targetMarks = new GameObject[] { Make ("TargetMark", false, player) };
			player.AddComponent<AttackTriggerC> ().mainModel = Make ("Model", true, player);
			player.GetComponent<AttackTriggerC> ().mainModel.AddComponent<Animator> ();
			Make ("ActionCamera", false, player);
			dogs.cameras [a] = Make (models [a] + "Camera", true);
			dogs.cameras [a].AddComponent<VehicleCamera> ();
			dogs.joysticks [a] = Make (models [a] + "Joystick", true);
			quest.arrow [a] = Make (models [a] + "Arrow", false);
			quest.arrow [a].AddComponent<arrow> ();
		}
		// One array instance is shared by three fields, so a change to an element through any of
		// them is seen by all.
		quest.players = quest.playerList = dogs.models = players;
		dogs.germanshepherds = players [0];
		dogs.spider = players [1];
		quest.spider_arrow = Make ("spider_arrow", false);

		quest.canvas = Make ("Canvas", true).AddComponent<Canvas> ();
		quest.canvas.gameObject.AddComponent<CanvasScript> ();
		quest.textscr = Make ("textscr", true).AddComponent<Text> ();
		quest.timerLabel = Make ("timerLabel", false).AddComponent<Text> ();
		quest.timerText = Make ("timerText", true, quest.timerLabel.gameObject).AddComponent<Text> ();
		quest.skipWindow = Window ("skipWindow", false);
		quest.pauseWindow = Window ("pauseWindow", false);
		quest.infoBox = Window ("infoBox", false, true);
		quest.successBox = Window ("successBox", false);
		quest.gameOver = Window ("gameOver", false);
		quest.rateBox = Window ("rateBox", false);
		quest.questInfoPanel = Window ("questInfoPanel", false, true);
		quest.Eat = Window ("Eat", false);
		quest.EatBAR = Window ("EatBAR", true);
		quest.infoBoxOk = Make ("infoBoxOk", true, quest.infoBox.gameObject).AddComponent<Button> ();
		quest.panel = Window ("panel", true);
		quest.fader = Window ("fader", true);
		quest.Notifier = Window ("Notifier", true);
		quest.DialogB = Window ("DialogB", true);
		quest.gameOverPanel = Window ("gameOverPanel", true, true);
		quest.gameOverPanel.gameObject.AddComponent<Animation> ();
		quest.animals = new GameObject[] { Window ("Wolf", false, true).gameObject, Window ("Bear", false, true).gameObject, Window ("Bone", false, true).gameObject };

		quest.zone1enemies = Zone ("zone1enemies", true, "Wolf", "Wolf");
		// Find returns the first child named Wolf, so only one of zone 1's two wolves gets AIsetC.
		quest.zone1enemies.transform.Find ("Wolf").gameObject.AddComponent<AIsetC> ();
		quest.zone2enemies = Zone ("zone2enemies", true, "Bear");
		quest.zone3enemies = Zone ("zone3enemies", false, "Wolf", "Bear");
		quest.zone4enemies = Zone ("zone4enemies", false, "Wolf");
		quest.zone5enemies = Zone ("zone5enemies", false, "Bone", "Wolf");
		quest.zone6enemies = Zone ("zone6enemies", false, "Wolf", "Bear");
		quest.zone7enemies = Zone ("zone7enemies", false, "Bear");
		quest.zone8enemies = Zone ("zone8enemies", false, "Wolf", "Bear");
		quest.zone9enemies = Zone ("zone9enemies", false, "Wolf");
		quest.zone10enemies = Zone ("zone10enemies", false, "Bear");
		quest.freeQuestenemies = Zone ("freeQuestenemies", false, "Wolf");
		quest.zonePositions = new GameObject[10];
		for (int a = 0; a < 10; a++)
		{
			quest.zonePositions [a] = Make ("zonePosition" + a, true);
			// Zone positions lie 100 units apart on the x axis: index 0 at 100, index 9 at 1000.
			quest.zonePositions [a].transform.position = new Vector3 (100 * (a + 1), 0, 0);
		}

		quest.CutSceneCam = Make ("CutSceneCam", false);
		quest.CutSceneCam.AddComponent<CutsceneManager> ();
		quest.CutSceneCam.AddComponent<Animation> ();
		quest.CutsceneModel = new GameObject[11];
		// Only the even indexes 0, 2, ..., 10 get a model; the odd slots stay null.
		for (int a = 0; a < 11; a += 2)
		{
			quest.CutsceneModel [a] = Make ("CutsceneModel" + a, false);
		}
		quest.CFPP = Make ("CFPP", true);
		quest.CFPP.AddComponent<TouchController> ().touchZones = new TouchZone[4];
		for (int a = 0; a < 4; a++)
		{
			quest.CFPP.GetComponent<TouchController> ().touchZones [a] = new TouchZone { name = "touch zone " + a };
		}
		quest.joystick = Make ("joystick", true);
		quest.joystick.AddComponent<JoystickEvent> ();
		quest.joystick1 = Make ("joystick1", true).AddComponent<EasyJoystick> ();
		quest.joystick1.speed = new Vector2 (10, 10);
		quest.minimap = Make ("minimap", true);
		quest.minimap.AddComponent<MapCanvasController> ();
		quest.childHorse1 = Make ("childHorse1", false);
		quest.childHorse1.AddComponent<AIfriendC> ();
		quest.childHorse2 = Make ("childHorse2", false);
		quest.childHorse2.AddComponent<AIfriendC> ();
		quest.playercfpp = Make ("playercfpp", true);
		quest.parti1 = Make ("parti1", false);
		quest.successSound = new AudioClip { name = "successSound" };
		quest.failureSound = new AudioClip { name = "failureSound" };
		quest.scorecheck = new int[] { 200, 180, 230, 280, 100, 280, 280, 280, 280, 280, 180, 0 };
	}
}
