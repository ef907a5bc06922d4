// The engine's part, which Unity's scene files and player do for the game: builds the scenes "yuuyake" and
// "Clear" in code with the stand-ins in stubs/, wires the scripts and binds the buttons as the inspector
// would, runs the frames, turns each typed line into a click and prints what changed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	static void Main ()
	{
		Game game = new Game (Console.Out);
		for (string line; (line = Console.ReadLine ()) != null;) {
			game.Command (line.Trim ());
		}
	}
}

public class Game
{
	/// <summary>
	/// The frame step: 64 of them make one second exactly.
	/// </summary>
	public const float Step = 1f / 64;

	readonly TextWriter output;
	readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();
	readonly Dictionary<GameObject, string[]> printed = new Dictionary<GameObject, string[]> ();
	EventSystem events;

	public Game (TextWriter output)
	{
		this.output = output;
		Time.deltaTime = Step;
		Load ("yuuyake");
		Command ("");
	}

	/// <summary>
	/// Clicks what the line names, or nothing for an empty line: one frame, then half a second of frames,
	/// then prints what changed.
	/// </summary>
	public void Command (string line)
	{
		GameObject clicked = GameObject.Find (line);
		if (line != "" && clicked == null) {
			output.WriteLine ("nothing shown is named " + line);
			return;
		}
		Frame (clicked);
		for (int i = 0; i < 32; i++) {
			Frame (null);
		}
		Print ();
	}

	void Frame (GameObject clicked)
	{
		Input.mouseReleased = clicked != null;
		if (clicked != null) {
			Button button = clicked.GetComponent<Button> ();
			Input.mousePosition = clicked.transform.position;
			if (events != null) {
				// A UI click leaves its button selected; a click elsewhere clears the selection.
				events.currentSelectedGameObject = button == null ? null : clicked;
			}
			button?.onClick ();
		}
		foreach (MonoBehaviour behaviour in Behaviours ()) {
			if (started.Add (behaviour)) {
				Call (behaviour, "Start");
			}
		}
		foreach (MonoBehaviour behaviour in Behaviours ()) {
			Call (behaviour, "Update");
		}
		if (SceneManager.requested != null) {
			Print ();
			Load (SceneManager.requested);
		}
	}

	static List<MonoBehaviour> Behaviours ()
	{
		return GameObject.loaded.Where (o => o.activeSelf).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
	}

	static void Call (MonoBehaviour behaviour, string name)
	{
		behaviour.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (behaviour, null);
	}

	/// <summary>
	/// A line for each object whose state changed since the last print, with the parts that changed; every
	/// object of a newly loaded scene.
	/// </summary>
	void Print ()
	{
		foreach (GameObject o in GameObject.loaded) {
			string[] state = State (o);
			printed.TryGetValue (o, out string[] last);
			string[] changed = state.Where ((part, i) => last == null || last [i] != part).ToArray ();
			if (changed.Length > 0) {
				output.WriteLine (o.name + ": " + string.Join (", ", changed));
			}
			printed [o] = state;
		}
	}

	static string[] State (GameObject o)
	{
		List<string> state = new List<string> { o.activeSelf ? "shown" : "hidden", "at " + Numbers (o.transform.position), "turned " + Numbers (o.transform.localEulerAngles) };
		BoxCollider box = o.GetComponent<BoxCollider> ();
		if (box != null) {
			state.Add (box.enabled ? "collider on" : "collider off");
		}
		Text text = o.GetComponent<Text> ();
		if (text != null) {
			state.Add ("text \"" + text.text + "\"");
		}
		AudioSource audio = o.GetComponent<AudioSource> ();
		if (audio != null) {
			state.Add ("clip " + audio.clip.name);
			state.Add ("volume " + Number (audio.volume));
			state.Add (audio.isPlaying ? "playing" : "stopped");
		}
		return state.ToArray ();
	}

	static string Numbers (Vector3 v)
	{
		return "(" + Number (v.x) + ", " + Number (v.y) + ", " + Number (v.z) + ")";
	}

	static string Number (float n)
	{
		return (n + 0f).ToString ("0.##", CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// The engine loads a scene between frames: the old one's objects go and the new one's start.
	/// </summary>
	void Load (string name)
	{
		SceneManager.requested = null;
		GameObject.loaded.Clear ();
		started.Clear ();
		printed.Clear ();
		output.WriteLine ("scene " + name);
		if (name == "Clear") {
			events = null;
			ClearScript clear = Make<ClearScript> ("ClearScript");
			Make<Button> ("Retry").onClick = clear.retry;
		} else {
			BuildYuuyake ();
		}
	}

	void BuildYuuyake ()
	{
		GameObject camera = Place ("Maincamera", 0, 10, 0);
		camera.transform.rotation = Quaternion.Euler (10, 0, 0);
		Camera.main = camera.AddComponent<Camera> ();
		GameObject itemlist = Place ("Itemlist", 0, -1000, 0);
		itemlist.AddComponent<Camera> ();

		// The room, on layer 8: each piece of furniture where its close view in GameController looks, and
		// each item inside what hides it, so that only the game's own collider switching lets a click reach it.
		Box ("Desk", 8, -6, 3, 18, 6, 4, 3);
		Box ("KouguKey", 8, -6, 3, 18, 1, 1, 1);
		Place ("Door1", -6, 4, 16.5f);
		Box ("BookCase", 8, -13, 10, 18, 4, 16, 3);
		Box ("Okimono", 8, -13, 10, 18, 1, 1, 1);
		Box ("Box", 8, 13, 5, 18, 4, 3, 3);
		Box ("Bar", 8, 13, 5, 18, 1, 1, 1);
		Place ("MainAxis", 13, 6.5f, 18);
		Box ("KoyaDoor", 8, 0, 8, -18, 4, 10, 1);
		Box ("Gas", 8, 19, 6, -24, 4, 2, 3);
		Box ("Pot", 8, 19, 8, -24, 2, 2, 2);
		GameObject melted = Place ("melted", 19, 8, -24);
		Box ("HeyaDoor", 8, 12, 8, 0, 1, 10, 4);
		Box ("Ladder", 8, 26, 6, 0, 1, 8, 1);
		Box ("Window", 8, -18, 18, 6, 1, 4, 4);
		GameObject windowLadder = Place ("WindowLadder", -17, 9, 6);

		// The inventory, on layer 9, far below the floor and seen by the item camera alone.
		GameController game = Make<GameController> ("GameController");
		game.itemKouguKey = Box ("itemKouguKey", 9, -4, -1010, 0, 1, 1, 1);
		game.itemKouguKeyPlane = Place ("itemKouguKeyPlane", -4, -1010, 0);
		game.itemLadder = Box ("itemLadder", 9, -2, -1010, 0, 1, 1, 1);
		game.itemLadderPlane = Place ("itemLadderPlane", -2, -1010, 0);
		game.itemOkimono = Box ("itemOkimono", 9, 0, -1010, 0, 1, 1, 1);
		game.itemOkimonoPlane = Place ("itemOkimonoPlane", 0, -1010, 0);
		game.itemBar = Box ("itemBar", 9, 2, -1010, 0, 1, 1, 1);
		game.itemBarPlane = Place ("itemBarPlane", 2, -1010, 0);
		game.itemKoyaKey = Box ("itemKoyaKey", 9, 4, -1010, 0, 1, 1, 1);
		game.itemKoyaKeyPlane = Place ("itemKoyaKeyPlane", 4, -1010, 0);

		UIController ui = Make<UIController> ("UIController");
		CameraContoroller turn = Make<CameraContoroller> ("CameraContoroller");
		ui.TitleLabel = Make<Text> ("Title");
		ui.StartButton = Make<Button> ("Start");
		ui.LeftButton = Make<Button> ("Left");
		ui.RightButton = Make<Button> ("Right");
		ui.DownButton = Make<Button> ("Down");
		ui.Background = Make<Image> ("Background");
		ui.Log = Make<RawImage> ("Log");
		ui.LogText = Make<Text> ("LogText");
		ui.AudioSource = Make<AudioSource> ("Audio");
		ui.AudioSource.clip = new AudioClip { name = "title" };
		ui.AudioClip = new AudioClip { name = "game" };
		ui.Itemlist = itemlist;
		ui.StartButton.onClick = ui.StartGame;
		ui.LeftButton.onClick = turn.Left;
		ui.RightButton.onClick = turn.Right;
		ui.DownButton.onClick = turn.Under;
		turn.UIController = ui;
		turn.Maincamera = camera;

		events = Make<EventSystem> ("EventSystem");
		game.eventsystem = events;
		game.UIController = ui;
		game.AudioSouce = ui.AudioSource;
		game.Maincamera = camera;
		game.WindowLadder = windowLadder;
		game.melted = melted;
	}

	static GameObject Place (string name, float x, float y, float z)
	{
		GameObject o = new GameObject (name);
		o.transform.position = new Vector3 (x, y, z);
		return o;
	}

	static GameObject Box (string name, int layer, float x, float y, float z, float width, float height, float depth)
	{
		GameObject o = Place (name, x, y, z);
		o.layer = layer;
		o.AddComponent<BoxCollider> ().size = new Vector3 (width, height, depth);
		return o;
	}

	static T Make<T> (string name) where T : Component, new ()
	{
		return new GameObject (name).AddComponent<T> ();
	}
}
