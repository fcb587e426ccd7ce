/*
 * Plays level 1 with top-level statements. It logs each state GameManager enters, builds the
 * LevelScene, then advances the engine's frames and sends the messages that the player and the
 * physics would send: button clicks and presses, and trigger entries. After each step it prints
 * what the game's scripts computed. The frames between the messages matter, because Start, Update
 * and the coroutines run only inside RunFrame.
 */
using System;
using System.Linq;
using QualatraLevelManager;
using UnityEngine;

// Plays level 1 from Play to the win: the engine's part (frames, the player's buttons, the ball's
// triggers) is done here; all that is printed is computed by the game's scripts.
GameManager.onEnterState += state => Console.WriteLine ("state:     " + state);
LevelScene level = new LevelScene ();
GameScript game = level.Game.GetComponent<GameScript> ();
BallScript ball = level.Ball.GetComponent<BallScript> ();
Animation animation = level.Character.GetComponent<Animation> ();
Collider ballCollider = level.Ball.GetComponent<Collider> ();

// The first frame runs Start on every script, so GameScript subscribes ItemCollected and enters
// INIT. At time scale 1, twenty 0.1 s frames add 2 s of game time.
Engine.RunFrames (20, 0.1f);
Console.WriteLine ("camera:    orbits the ball at " + level.MainCamera.transform.position + ", animation " + animation.playing);

level.Gui.PlayButton.SendMessage ("OnClick");
Engine.RunFrames (2, 0.1f);
Console.WriteLine ("HUD:       " + level.Hud + ", animation " + animation.playing);

// At LeftOrRight ±0.5 and full time scale, each 0.1 s frame turns the ball 0.5 × 90 × 0.1 = 4.5°,
// which makes 45° over the ten frames.
level.Gui.MOveLeft.SendMessage ("OnPress", true);
Engine.RunFrames (10, 0.1f);
level.Gui.MOveLeft.SendMessage ("OnPress", false);
Console.WriteLine ("steering:  held left for 1 s, the ball faces " + level.Ball.transform.forward);

// In each pass the press sets the flag, and the next frame's Update takes one stroke. That adds
// forward × 500 to the velocity and raises both stroke counters, to 1 and then 2, below the limit
// of 7.
foreach (int stroke in Enumerable.Range (1, 2))
{
	level.Gui.Control.SendMessage ("OnPress", true);
	Engine.RunFrame (0.1f);
	level.Gui.Control.SendMessage ("OnPress", false);
	Engine.RunFrame (0.1f);
	Console.WriteLine ("fire:      " + level.Hud + ", ball velocity " + level.Ball.GetComponent<Rigidbody> ().velocity);
}

// No physics runs, so the triggers are delivered directly, with the ball's collider as the other
// object.
level.Coin.SendMessage ("OnTriggerEnter", ballCollider);
level.Jewel.SendMessage ("OnTriggerEnter", ballCollider);
Engine.RunFrame (0.1f);
Console.WriteLine ("items:     coin and jewel picked up: " + level.Hud + ", sounds " + string.Join (", ", level.Ball.GetComponent<AudioSource> ().played.Select (c => c.name)));

// BallScript checks the tag "Hole", sets m_won, starts the win and enters SHOWSCORE; a second send
// would return early because of m_won.
level.Ball.SendMessage ("OnTriggerEnter", level.Hole.GetComponent<Collider> ());
Console.WriteLine ("win:       level " + LevelManager.GetLastUnlockedLevelInGroup (1) + " unlocked, stars " + EventManager.instance.SetupStar () + " for " + game.OriginalNumberOfStrokes + " strokes");

// These frames let the win sequence's coroutines run. GameObject.Find searches only active scene
// objects, and an instantiated copy's name ends in "(Clone)".
Engine.RunFrames (20, 0.1f);
GameObject winner = GameObject.Find ("monsterBallWin(Clone)");
Console.WriteLine ("win camera: on " + level.WinCamera.GetComponent<Camera> ().enabled + ", main camera active " + level.MainCamera.activeSelf
	+ ", monsterBallWin at " + winner.transform.position + ", sounds " + string.Join (", ", level.WinCamera.GetComponent<AudioSource> ().played.Select (c => c.name)));
