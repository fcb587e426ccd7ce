/*
 * Plays level 4 through its GUI: the constructor sets the level, builds the scene and runs one
 * frame. Play clicks the play button, and Fire holds the fire control for two frames before
 * letting go, each followed by a frame. The steps check the start of play and its HUD, steering, a
 * stroke, running out of strokes, pickups, the win sequence, pause, the main menu, the camera
 * orbit before play and the move toward the win object. Sounds are checked through the played
 * lists of AudioSources.
 */
using QualatraLevelCompleted;
using QualatraLevelManager;
using UnityEngine;
using Xunit;

public class PlayTests : SceneTest
{
	readonly LevelScene level;
	readonly GameScript game;
	readonly BallScript ball;

	public PlayTests ()
	{
		LevelManager.SetCurrentLevelInCurrentGroup (4);
		level = new LevelScene ();
		game = level.Game.GetComponent<GameScript> ();
		ball = level.Ball.GetComponent<BallScript> ();
		Engine.RunFrame (0.1f);
	}

	void Play ()
	{
		level.Gui.PlayButton.SendMessage ("OnClick");
		Engine.RunFrame (0.1f);
	}

	void Fire ()
	{
		level.Gui.Control.SendMessage ("OnPress", true);
		Engine.RunFrames (2, 0.1f);
		level.Gui.Control.SendMessage ("OnPress", false);
		Engine.RunFrame (0.1f);
	}

	[Fact]
	public void PlayButtonStartsPlayWithTheHudAndTheCurl ()
	{
		bool started = false;
		// The handler comes off the static event right after Play so that it does not stay
		// subscribed.
		EventDelegate.StartGameDelegate onStart = () => started = true;
		EventDelegate.onStartGame += onStart;
		Play ();
		EventDelegate.onStartGame -= onStart;

		Assert.True (started);
		// Only INIT and then PLAY are expected. The HUD starts at 0 strokes and 0 diamonds, and
		// the character plays its turn into a ball.
		Assert.Equal (new[] { "INIT", "PLAY" }, states);
		Assert.Equal ("STROKES 0", Label (level.Gui.Strock));
		Assert.Equal ("Level 4", Label (level.Gui.Level));
		Assert.Equal ("DIAMONDS 0", Label (level.Gui.Coins));
		Assert.Equal ("transforming to ball", level.Character.GetComponent<Animation> ().playing);
	}

	[Fact]
	public void SteeringTurnsTheBallWhileHeld ()
	{
		// Holding left for 1 s turns the ball 45° (forward.x = sin 45° = 0.7071), and the turn
		// stops when released. Holding right for 2 s takes it through 90° to -45°, the same 45° a
		// second.
		level.Gui.MOveLeft.SendMessage ("OnPress", true);
		Engine.RunFrames (10, 0.1f);
		level.Gui.MOveLeft.SendMessage ("OnPress", false);
		Engine.RunFrames (10, 0.1f);
		Assert.Equal (0.7071f, level.Ball.transform.forward.x, 3);

		level.Gui.MoveRight.SendMessage ("OnPress", true);
		Engine.RunFrames (20, 0.1f);
		Assert.Equal (-0.7071f, level.Ball.transform.forward.x, 3);
	}

	[Fact]
	public void FireTakesOneStrokeAPress ()
	{
		Play ();
		// One press is one stroke, counted in both stroke fields, and sends the ball at 500 along
		// z.
		Fire ();
		Assert.Equal (1, game.currentNumberOfStrokes);
		Assert.Equal (1, game.OriginalNumberOfStrokes);
		Assert.False (ball.isFirstStrock);
		Assert.Equal ("STROKES 1", Label (level.Gui.Strock));
		Assert.Equal (500f, level.Ball.GetComponent<Rigidbody> ().velocity.z, 3);
	}

	[Fact]
	public void OutOfStrokesShowsTheFailedLevelScreen ()
	{
		Play ();
		// Firing with the count already at its maximum fails the level without counting another
		// stroke. The failed screen comes 0.75 s later with success false and 2 s of counting, and
		// a rotation.w of 1 shows the ball's 90° turn undone.
		game.currentNumberOfStrokes = game.maxNomStrokes;
		level.Ball.transform.Rotate (new Vector3 (0, 90, 0));
		Fire ();
		Assert.True (game.isFailed);
		Assert.Equal (game.maxNomStrokes, game.currentNumberOfStrokes);
		Assert.Null (GameObject.Find ("LEVEL_COMPLETED(Clone)"));

		Engine.RunFrames (3, 0.25f);
		Assert.NotNull (GameObject.Find ("LEVEL_COMPLETED(Clone)"));
		Assert.False (LevelCompleted.success);
		Assert.Equal (2f, LevelCompleted.secondsCountPoints);
		Assert.Equal (1f, level.Ball.transform.rotation.w, 3);
	}

	[Fact]
	public void ItemsGiveDiamondsOrTakeStrokesOffOnlyForThePlayer ()
	{
		Play ();
		Collider ballCollider = level.Ball.GetComponent<Collider> ();
		// A coin touched by the hole's collider stays; touched by the ball, it gives its 5 points,
		// is destroyed and plays the pickup clip once on the ball. A jewel takes a stroke off (1
		// to 0) and counts as collected, and with music off it adds no sound.
		level.Coin.GetComponent<Items> ().Points = 5;
		level.Coin.SendMessage ("OnTriggerEnter", level.Hole.GetComponent<Collider> ());
		Engine.RunFrame (0.1f);
		Assert.True (level.Coin);

		level.Coin.SendMessage ("OnTriggerEnter", ballCollider);
		Engine.RunFrame (0.1f);
		Assert.Equal ("DIAMONDS 5", Label (level.Gui.Coins));
		Assert.False (level.Coin);
		Assert.Equal (new[] { level.PickupClip }, level.Ball.GetComponent<AudioSource> ().played);

		PlayerPrefs.SetInt ("MusicActive", 0);
		game.currentNumberOfStrokes = 1;
		level.Jewel.SendMessage ("OnTriggerEnter", ballCollider);
		Engine.RunFrame (0.1f);
		Assert.Equal (0, game.currentNumberOfStrokes);
		Assert.Equal (1, game.CollectedJewel);
		Assert.False (level.Jewel);
		Assert.Single (level.Ball.GetComponent<AudioSource> ().played);
	}

	[Fact]
	public void BallInTheHoleStartsTheWinCamera ()
	{
		// A princess playing a laugh shows that the win stops her audio.
		GameObject princess = With<PallRandomAnimation> ("Princess");
		princess.AddComponent<Animation> ();
		princess.AddComponent<AudioSource> ().PlayOneShot (new AudioClip ("laugh"));
		princess.GetComponent<PallRandomAnimation> ().AnimationNames.Add ("Idle");
		princess.GetComponent<PallRandomAnimation> ().StartAnimation ();
		Play ();

		level.Ball.SendMessage ("OnTriggerEnter", level.Hole.GetComponent<Collider> ());
		// The win is set at once on the trigger. After 0.25 s the win camera is on. After 1 s more
		// the monsterBallWin clone stands at the spawn point, the main camera is off and there is
		// one PlaySoundWithDelay, and 0.5 s later the win clip has played.
		Assert.True (ball.m_won && ball.isBallWin);
		Assert.Equal ("SHOWSCORE", states[states.Count - 1]);
		Assert.False (princess.GetComponent<AudioSource> ().isPlaying);
		Engine.RunFrame (0.25f);
		Assert.True (level.WinCamera.GetComponent<Camera> ().enabled);
		Assert.Null (GameObject.Find ("monsterBallWin(Clone)"));

		Engine.RunFrames (4, 0.25f);
		Assert.Equal (level.SpawnPoint.transform.position, GameObject.Find ("monsterBallWin(Clone)").transform.position);
		Assert.False (level.MainCamera.activeSelf);
		Assert.Single (GameObject.FindObjectsOfType (typeof (PlaySoundWithDelay)));
		Engine.RunFrames (2, 0.25f);
		Assert.Equal (new[] { level.WinClip }, level.WinCamera.GetComponent<AudioSource> ().played);
	}

	[Fact]
	public void PauseAndResume ()
	{
		Play ();
		// Pause sets timeScale to 0 and swaps the steering and fire controls for Resume and
		// BacktoMain. Resume restores 1, PLAY and the HUD.
		level.Gui.pause.SendMessage ("OnClick");
		Engine.RunFrame (0.1f);
		Assert.Equal (0f, Time.timeScale);
		Assert.True (level.Gui.Resume.activeSelf && level.Gui.BacktoMain.activeSelf);
		Assert.False (level.Gui.MOveLeft.activeSelf || level.Gui.MoveRight.activeSelf || level.Gui.Control.activeSelf);

		level.Gui.Resume.SendMessage ("OnClick");
		Engine.RunFrame (0.1f);
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal ("PLAY", states[states.Count - 1]);
		Assert.True (level.Gui.Strock.activeSelf);
	}

	[Fact]
	public void MainMenuButtonUnpausesAndLoadsTheMenu ()
	{
		Play ();
		level.Gui.pause.SendMessage ("OnClick");
		// Back to main works straight from the pause, with no frame between, and puts timeScale
		// back to 1 before loading level 2.
		level.Gui.BacktoMain.SendMessage ("OnClick");
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void CameraOrbitsTheRootOrTheBallUntilPlay ()
	{
		Transform camera = level.MainCamera.transform;
		// Before play the camera is expected to orbit the ball at 51.96 while looking at it. Once
		// an object tagged root exists, it orbits that instead at the same distance, and after
		// Play it stops.
		level.Ball.transform.position = new Vector3 (50, 0, 0);
		Engine.RunFrames (5, 0.1f);
		Assert.Equal (51.96f, Vector3.Distance (camera.position, level.Ball.transform.position), 2);
		Assert.True (Vector3.Distance (camera.forward, (level.Ball.transform.position - camera.position).normalized) < 1e-3f);

		GameObject root = new GameObject ("root") { tag = "root" };
		Engine.RunFrames (5, 0.1f);
		Assert.Equal (51.96f, Vector3.Distance (camera.position, root.transform.position), 2);

		Play ();
		Vector3 stopped = camera.position;
		Engine.RunFrames (5, 0.1f);
		Assert.Equal (stopped, camera.position);
	}

	[Fact]
	public void MovingTowardTheWinObjectEndsInTheWinAnimation ()
	{
		InitCamera initCamera = level.MainCamera.GetComponent<InitCamera> ();
		initCamera.WinObject = level.SpawnPoint;
		// Starting the move puts the camera at once 1 up and 5 along z from the win object; one
		// frame later the character plays the win flight.
		initCamera.StartMovingTowerdCharacter ();
		Assert.Equal (level.SpawnPoint.transform.position + new Vector3 (0, 1, 5), level.MainCamera.transform.position);
		Engine.RunFrame (0.1f);
		Assert.Equal ("Win - fly animation", level.Character.GetComponent<Animation> ().playing);
	}
}
