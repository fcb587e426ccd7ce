/*
 * Checks level progress kept by LevelManager: a win unlocks the next level of group 1 only from
 * the last unlocked one and not past 18. It also checks stars by group and stroke count, the Next
 * button, and the debug Unlock All button. Start rebuilds the scene from a cleared engine after
 * setting the current and last unlocked level, and Win puts the ball into the hole by sending its
 * trigger message.
 */
using QualatraLevelManager;
using UnityEngine;
using Xunit;

public class LevelProgressTests : SceneTest
{
	LevelScene level;

	void Start (int currentLevel, int lastUnlockedLevel)
	{
		Engine.Clear ();
		LevelManager.SetCurrentLevelInCurrentGroup (currentLevel);
		LevelManager.UnlockNextLevelInGroup (1, lastUnlockedLevel);
		level = new LevelScene ();
		Engine.RunFrame (0.1f);
	}

	void Win ()
	{
		level.Ball.SendMessage ("OnTriggerEnter", level.Hole.GetComponent<Collider> ());
	}

	[Fact]
	public void WinUnlocksTheNextLevelUpToTheLast ()
	{
		// Winning level 3, with 3 the last unlocked, raises that to 4.
		Start (3, 3);
		Win ();
		Assert.Equal (4, LevelManager.GetLastUnlockedLevelInGroup (1));
	}

	[Fact]
	public void WinOfAnEarlierOrTheLastLevelUnlocksNothing ()
	{
		// Winning an earlier level (2 of 5) leaves 5, and winning 18 leaves 18.
		Start (2, 5);
		Win ();
		Assert.Equal (5, LevelManager.GetLastUnlockedLevelInGroup (1));

		Start (18, 18);
		Win ();
		Assert.Equal (18, LevelManager.GetLastUnlockedLevelInGroup (1));
	}

	[Fact]
	public void StarsByGroupAndStrokes ()
	{
		Start (1, 1);
		GameScript game = level.Game.GetComponent<GameScript> ();
		EventManager events = level.Game.GetComponent<EventManager> ();
		// Rows are {group, strokes, expected stars}. Group 1 gives 3 stars at 3 strokes, 2 at 4, 1
		// from 5 to 7 and 0 at 8; group 2 sits one stroke higher, and group 5 gives none even for
		// one stroke. The group is read from the CurrentGroup pref.
		int[,] cases = {
			{ 1, 3, 3 }, { 1, 4, 2 }, { 1, 5, 1 }, { 1, 7, 1 }, { 1, 8, 0 },
			{ 2, 4, 3 }, { 2, 5, 2 }, { 2, 6, 2 }, { 2, 7, 1 },
			{ 3, 5, 3 }, { 3, 6, 2 }, { 4, 7, 1 }, { 4, 8, 0 }, { 5, 1, 0 } };
		for (int i = 0; i < cases.GetLength (0); i++)
		{
			PlayerPrefs.SetInt ("CurrentGroup", cases[i, 0]);
			game.OriginalNumberOfStrokes = cases[i, 1];
			Assert.True (cases[i, 2] == events.SetupStar (), "group " + cases[i, 0] + ", strokes " + cases[i, 1]);
		}
	}

	[Fact]
	public void NextAdvancesTheLevelAndLoadsTheGame ()
	{
		Start (4, 5);
		GameObject.Instantiate (ReferenceScript.instance.ReferenceObjects[0]);
		// Next moves level 4 to 5 in both LevelManager and the level editor and sets the camera
		// offset to (1, 1, 1). A LEVEL_COMPLETED clone is present right after and gone 0.75 s
		// later, when level 1 has loaded.
		level.Gui.Next.SendMessage ("OnClick");
		Assert.Equal (5, LevelManager.GetCurrentLevelInCurrentGroup ());
		Assert.Equal (5, LevelEdtior.Instance.CurrentLevel);
		Assert.Equal (new Vector3 (1, 1, 1), level.MainCamera.GetComponent<InitCamera> ().cameraOffset);
		Assert.NotNull (GameObject.Find ("LEVEL_COMPLETED(Clone)"));

		Engine.RunFrames (3, 0.25f);
		Assert.Null (GameObject.Find ("LEVEL_COMPLETED(Clone)"));
		Assert.Equal (1, Application.loadedLevel);

		// At level 18 Next keeps 18.
		LevelManager.SetCurrentLevelInCurrentGroup (18);
		LevelEdtior.Instance.SetCurrentLevel (1, 18);
		level.Gui.Next.SendMessage ("OnClick");
		Assert.Equal (18, LevelManager.GetCurrentLevelInCurrentGroup ());
		Assert.Equal (18, LevelEdtior.Instance.CurrentLevel);
	}

	[Fact]
	public void UnlockAllButtonUnlocksEveryGroupAndLevel ()
	{
		new GameObject ("Debug").AddComponent<GUITest> ();
		Engine.RunFrame (0.1f);
		Assert.Equal (1, LevelManager.GetLastUnlockedLevelInGroup (0));

		// The button reads as pressed in the frame run after the click. Then groups 0 to 4 are all
		// unlocked, each up to level 20.
		Engine.ClickButton ("Unlock All");
		Engine.RunFrame (0.1f);
		for (int group = 0; group < 5; group++)
		{
			Assert.Equal (1, PlayerPrefs.GetInt ("GroupUnlocked" + group));
			Assert.Equal (20, LevelManager.GetLastUnlockedLevelInGroup (group));
		}
	}
}
