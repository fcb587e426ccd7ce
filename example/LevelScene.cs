/*
 * Builds one level in code. Each active object's scripts get Awake as soon as they are added, so
 * the singletons (GameScript.Instance, BallScript.instance, the camera's) are set and LevelEdtior
 * reads PlayerPrefs during construction. The GUI root then gets one object for each public
 * GameObject field of GUIManager, with labels for the HUD and GUIEvent components on the buttons.
 * Items share one pickup clip, and Hud reads the three labels back as a single string.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// One level scene built in code, as the engine would load it from the level's scene file: the
/// project's own components on their objects, with the tags, links and prefabs that the scripts look
/// for. It holds no game logic. The example and the tests play on it.
/// </summary>
public class LevelScene
{
	public readonly GameObject Game, Ball, Character, MainCamera, WinCamera, SpawnPoint, Hole, Coin, Jewel;
	public readonly GUIManager Gui;
	/// <summary>
	/// PickupClip goes to every item made by Item, and WinClip goes to InitCamera.
	/// </summary>
	public readonly AudioClip PickupClip = new AudioClip ("pickup"), WinClip = new AudioClip ("win");

	public LevelScene ()
	{
		Game = Make ("Game", "Game", Vector3.zero);
		Game.AddComponent<GameScript> ();
		Game.AddComponent<EventManager> ();
		// Its Awake runs here and reads the current group and level from PlayerPrefs, so those
		// values must be set before the scene is built.
		Game.AddComponent<LevelEdtior> ();
		// The prefab from Engine.Prefab stays out of the scene until something instantiates it.
		Game.AddComponent<ReferenceScript> ().ReferenceObjects.Add (Engine.Prefab ("LEVEL_COMPLETED"));

		Ball = Make ("Ball", "Player", Vector3.zero);
		Ball.AddComponent<Collider> ();
		// BallScript requires Rigidbody and AudioSource, so AddComponent adds both to the ball
		// before BallScript.
		Ball.AddComponent<BallScript> ();

		Character = Make ("Monster", "Untagged", Vector3.zero);
		Character.AddComponent<Animation> ();
		Character.AddComponent<AnimationManager> ();

		MainCamera = Make ("Main Camera", "MainCamera", new Vector3 (30, 30, 30));
		MainCamera.AddComponent<Camera> ();
		InitCamera initCamera = MainCamera.AddComponent<InitCamera> ();
		initCamera.monsterBallWin = Engine.Prefab ("monsterBallWin");
		initCamera.winAudioClip = WinClip;

		WinCamera = Make ("WinCamera", "Untagged", new Vector3 (0, 5, 30));
		// Disabled at the start, so Camera.main can only return the enabled camera tagged
		// "MainCamera".
		WinCamera.AddComponent<Camera> ().enabled = false;
		SpawnPoint = Make ("FRSpawnPoint", "FRSpawnPoint", new Vector3 (0, 1, 21));
		Hole = Make ("Hole", "Hole", new Vector3 (0, 0, 20));
		Hole.AddComponent<Collider> ();
		Coin = Item ("Coin", enumItemType.Coin, new Vector3 (0, 0, 5));
		Jewel = Item ("Jewel", enumItemType.jewel, new Vector3 (0, 0, 10));

		Gui = new GameObject ("UI Root").AddComponent<GUIManager> ();
		// Each public GameObject field gets a new scene object named after the field; for example,
		// the field PlayButton gets an object named "PlayButton".
		foreach (FieldInfo control in typeof (GUIManager).GetFields ().Where (f => f.FieldType == typeof (GameObject)))
			control.SetValue (Gui, new GameObject (control.Name));
		// This must come after the reflection loop, which fills these fields; only these three
		// objects get a UILabel.
		foreach (GameObject label in new[] { Gui.Strock, Gui.Level, Gui.Coins })
			label.AddComponent<UILabel> ();
		Dictionary<GameObject, GUIEvent.enumEventType> buttons = new Dictionary<GameObject, GUIEvent.enumEventType> {
			{ Gui.PlayButton, GUIEvent.enumEventType.Play }, { Gui.pause, GUIEvent.enumEventType.pause },
			{ Gui.Resume, GUIEvent.enumEventType.Resume }, { Gui.BacktoMain, GUIEvent.enumEventType.MainMenue },
			{ Gui.Replay, GUIEvent.enumEventType.RePlay }, { Gui.Next, GUIEvent.enumEventType.Next },
			{ Gui.MOveLeft, GUIEvent.enumEventType.TrunLeft }, { Gui.MoveRight, GUIEvent.enumEventType.TrunRight },
			{ Gui.Control, GUIEvent.enumEventType.Fire } };
		// Each button gets a GUIEvent whose eventType comes from the table; for example,
		// Gui.Control gets Fire.
		foreach (KeyValuePair<GameObject, GUIEvent.enumEventType> button in buttons)
			button.Key.AddComponent<GUIEvent> ().eventType = button.Value;
	}

	/// <summary>
	/// Joins the label texts in the order Strock, Level, Coins; the texts "a", "b" and "c" give "a
	/// | b | c".
	/// </summary>
	public string Hud { get { return string.Join (" | ", new[] { Gui.Strock, Gui.Level, Gui.Coins }.Select (l => l.GetComponent<UILabel> ().text)); } }

	static GameObject Make (string name, string tag, Vector3 position)
	{
		GameObject g = new GameObject (name) { tag = tag };
		g.transform.position = position;
		return g;
	}

	GameObject Item (string name, enumItemType type, Vector3 position)
	{
		GameObject item = Make (name, "Untagged", position);
		item.AddComponent<Collider> ();
		Items items = item.AddComponent<Items> ();
		items.itmeType = type;
		items.Clip = PickupClip;
		return item;
	}
}
