using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// A test for each part of play, each played through the example as a user types it.
/// </summary>
public class GameTests
{
	/// <summary>
	/// The README's session, from the title to the window's close view with the ladder chosen.
	/// </summary>
	static readonly string[] ToWindow = { "Start", "Desk", "Desk", "KouguKey", "Down", "Box", "itemKouguKey", "Box", "Bar", "Down", "BookCase", "Okimono", "Down", "Gas", "itemOkimono", "Pot", "Down", "HeyaDoor", "itemKoyaKey", "HeyaDoor", "Ladder", "Down", "Down", "itemLadder", "Window", "Window" };
	/// <summary>
	/// The camera's starting position as BuildYuuyake places it; a camera anywhere else means a
	/// close view is open.
	/// </summary>
	static readonly Vector3 Room = new Vector3 (0, 10, 0);

	readonly StringWriter output = new StringWriter ();
	readonly Game game;

	public GameTests ()
	{
		// The constructor loads yuuyake and runs an empty command, so each test starts at the
		// title, and output already holds the first print of every object.
		game = new Game (output);
	}

	void Play (params string[] lines)
	{
		foreach (string line in lines) {
			// Each line is one click frame followed by 32 frames of Step, half a second; an empty
			// line adds half a second with no click.
			game.Command (line);
		}
	}

	static GameObject Get (string name)
	{
		// Unlike GameObject.Find this also returns hidden objects, so Shown can report false; a
		// name absent from the scene makes Shown throw.
		return GameObject.loaded.Find (o => o.name == name);
	}

	static bool Shown (string name)
	{
		return Get (name).activeSelf;
	}

	static Transform Camera { get { return Get ("Maincamera").transform; } }
	static string Log { get { return Get ("LogText").GetComponent<Text> ().text; } }

	[Fact]
	public void ClicksWaitForStartWhichShowsTheGame ()
	{
		// Before Start, Left is hidden, so Command finds nothing and prints its message instead of
		// clicking.
		Play ("Desk", "Left");
		Assert.Equal (Room, Camera.position);
		Assert.Contains ("nothing shown is named Left", output.ToString ());
		Play ("Start");
		Assert.Equal ((false, true, true, true, true), (Shown ("Title"), Shown ("Left"), Shown ("Right"), Shown ("Itemlist"), Shown ("Log")));
		Assert.Equal ("隅々まで探索しよう。", Log);
		AudioSource audio = Get ("Audio").GetComponent<AudioSource> ();
		Assert.Equal (("game", 1f, true), (audio.clip.name, audio.volume, audio.isPlaying));
		Play ("Desk");
		Assert.NotEqual (Room, Camera.position);
	}

	[Fact]
	public void LeftAndRightTurnAWallOverASecond ()
	{
		Play ("Start", "Left");
		// Only half a second has passed, so the turn toward 270 (the shorter way, through 360) is
		// still partway.
		Assert.InRange (Camera.localEulerAngles.y, 271f, 359f);
		Play ("Left", "");
		Assert.Equal (new Vector3 (10, 270, 0), Camera.localEulerAngles);
		Play ("Right", "");
		Assert.Equal (new Vector3 (10, 0, 0), Camera.localEulerAngles);
		// Each tween removes itself from the list when its time runs out, so none are left once
		// both turns finish.
		Assert.Empty (iTween.tweens);
	}

	[Fact]
	public void FurnitureHasACloseViewAndDownComesBack ()
	{
		// The empty line lets the turn finish, so every Down below returns to a yaw of 90.
		Play ("Start", "Right", "");
		foreach (string furniture in new[] { "Desk", "KoyaDoor", "Gas", "HeyaDoor", "Box", "BookCase" }) {
			// The second click acts from the close view: the drawer opens, a door's hint shows.
			Play (furniture, furniture == "BookCase" ? "" : furniture);
			Assert.NotEqual (Room, Camera.position);
			Assert.Equal ((false, false, true), (Shown ("Left"), Shown ("Right"), Shown ("Down")));
			Play ("Down");
			Assert.Equal ((Room, new Vector3 (10, 90, 0)), (Camera.position, Camera.localEulerAngles));
			Assert.Equal ((true, true, false), (Shown ("Left"), Shown ("Right"), Shown ("Down")));
			Assert.Equal ("隅々まで探索しよう。", Log);
			Assert.True (Get ("Desk").GetComponent<BoxCollider> ().enabled && Get ("BookCase").GetComponent<BoxCollider> ().enabled);
		}
	}

	[Fact]
	public void ItemsAreReachedOnlyThroughTheirFurniture ()
	{
		// A click aims at the item's position, but the ray from the camera enters the furniture
		// around it first.
		Play ("Start", "KouguKey", "KouguKey");
		Assert.True (Shown ("KouguKey"));
		Play ("KouguKey", "Down", "Bar", "Bar");
		Assert.True (Shown ("Bar"));
		Play ("itemKouguKey", "Box", "Bar", "Down", "Okimono");
		Assert.True (Shown ("Okimono"));
		Play ("Okimono", "Down", "Ladder");
		Assert.True (Shown ("Ladder"));
		Assert.True (Shown ("itemOkimono"));
		Play ("Down", "Gas", "itemOkimono", "Pot", "Down", "HeyaDoor", "itemKoyaKey", "HeyaDoor", "Ladder");
		foreach (string item in new[] { "KouguKey", "Bar", "Ladder" }) {
			// Picking an item hides it in the room and shows its icon in the inventory.
			Assert.Equal ((false, true), (Shown (item), Shown ("item" + item)));
		}
		Assert.False (Shown ("Okimono"));
	}

	[Fact]
	public void AnIconClickChoosesOneItemAndASecondClears ()
	{
		Play ("Start", "Desk", "Desk", "KouguKey", "Down", "BookCase", "Okimono", "itemKouguKey");
		// The shown plane marks the chosen item.
		Assert.True (Shown ("itemKouguKeyPlane"));
		Play ("itemOkimono");
		Assert.Equal ((false, true), (Shown ("itemKouguKeyPlane"), Shown ("itemOkimonoPlane")));
		Play ("itemOkimono");
		Assert.False (Shown ("itemOkimonoPlane"));
	}

	[Fact]
	public void ItemsAreUsedAndTheirHintsShowWithoutThem ()
	{
		Play ("Start", "Box", "Box");
		Assert.Equal ("鍵が掛かっている。", Log);
		Play ("Down", "Window");
		Assert.Equal ("高くて調べられない。", Log);
		Play ("Gas", "Pot");
		Assert.Equal ("コンロがついている。", Log);
		Play ("Down", "HeyaDoor", "HeyaDoor");
		Assert.Equal ("鍵が掛かっている。", Log);
		Play ("Down", "KoyaDoor", "KoyaDoor");
		Assert.Equal ("凍っていて開かない。", Log);
		Play ("Down");
		Play (ToWindow);
		Assert.Equal (new Vector3 (0, 0, 70), Get ("Door1").transform.localEulerAngles);
		Assert.Equal (new Vector3 (0, 0, 285), Get ("MainAxis").transform.localEulerAngles);
		Assert.Equal ((true, true, false, true), (Shown ("itemKoyaKey"), Shown ("melted"), Shown ("HeyaDoor"), Shown ("WindowLadder")));
		// The camera passed through this position earlier in the session; output keeps every
		// printed change.
		Assert.Contains ("Maincamera: at (18, 10, 0)", output.ToString ());
		Play ("Window");
		Assert.Equal ("窓を壊せば外に出られるかもしれない。", Log);
	}

	[Fact]
	public void TheBarBreaksTheWindowIntoClear ()
	{
		Play (ToWindow);
		Play ("itemBar", "Window");
		// Frame prints before loading a requested scene, so the last change in yuuyake comes
		// directly before "scene Clear"; removing carriage returns lets the newline match whatever
		// line ending the platform writes.
		Assert.Contains ("LogText: text \"窓を壊して外へ出た。\"\nscene Clear\n", output.ToString ().Replace ("\r", ""));
		Assert.NotNull (Get ("Retry"));
	}

	[Fact]
	public void RetryGoesBackToTheTitle ()
	{
		Play (ToWindow);
		Play ("itemBar", "Window", "Retry", "Desk");
		Assert.Equal ((true, true), (Shown ("Title"), Shown ("Start")));
		Assert.Equal (Room, Camera.position);
		Play ("Start", "Desk");
		Assert.NotEqual (Room, Camera.position);
	}
}
