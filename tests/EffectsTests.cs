/*
 * Drives the effect and sound scripts frame by frame with fixed frame lengths, so timings read as
 * frames times seconds: RunFrames (4, 0.25f) is one second. The scripts covered are the animation
 * manager following EnumAnimationType changes, clips gated by the MusicActive pref, random pal
 * animations, chatter after the first stroke, fireworks, coins along the spawn points, obstacle
 * triggers, the camera start on the blue monster's landing, the shadow above the player, and the
 * CFX movement and lifetime helpers. Triggers and collisions arrive by SendMessage, not through
 * physics.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class EffectsTests : SceneTest
{
	/// <summary>
	/// Two clips, compared by reference, so each assertion can tell which one played.
	/// </summary>
	readonly AudioClip clip = new AudioClip ("clip"), other = new AudioClip ("other");

	/// <summary>
	/// A ball tagged Player with a Collider; the trigger and collision messages below carry that
	/// collider.
	/// </summary>
	static BallScript Ball ()
	{
		GameObject ball = With<BallScript> ("Ball", "Player");
		ball.AddComponent<Collider> ();
		return ball.GetComponent<BallScript> ();
	}

	[Fact]
	public void AnimationManagerFadesToTheClipOfTheCurrentType ()
	{
		Animation animation = With<Animation> ("Monster").GetComponent<Animation> ();
		animation.gameObject.AddComponent<AnimationManager> ();
		Engine.RunFrame (0.1f);
		Assert.Equal ("Idle", animation.playing);
		// clips[i] is the clip for the EnumAnimationType whose value is i, so the six values must
		// run 0 to 5 in this order. Walking them in reverse makes the first change Win - fly
		// animation, a real change away from Idle.
		string[] clips = { "Idle", "transforming to ball", "ball position", "Jump", "fly away", "Win - fly animation" };
		foreach (EnumAnimationType type in Enum.GetValues (typeof (EnumAnimationType)).Cast<EnumAnimationType> ().Reverse ())
		{
			EventDelegate.AnimationChange (type);
			Engine.RunFrame (0.1f);
			Assert.Equal (clips[(int)type], animation.playing);
		}
	}

	[Fact]
	public void AnimationEventsPlayTheirClipsWhenMusicIsOn ()
	{
		GameObject unicorn = With<AnimationEvents> ("Unicorn");
		unicorn.GetComponent<AnimationEvents> ().Clips.AddRange (new[] { other, clip });
		unicorn.GetComponent<AnimationEvents> ().ClipIndex = 1;
		// Only the MusicActive 1 pass plays anything, giving clip, other, clip. PlayClips gives
		// Clips[ClipIndex] (clip) even though it is sent 0, and each Sound message plays the clip
		// it carries; the pass with 0 adds nothing.
		foreach (int musicActive in new[] { 1, 0 })
		{
			PlayerPrefs.SetInt ("MusicActive", musicActive);
			unicorn.SendMessage ("PlayClips", 0);
			unicorn.SendMessage ("SoundPrincess", other);
			unicorn.SendMessage ("SoundUnicorn", clip);
		}
		Assert.Equal (new[] { clip, other, clip }, unicorn.GetComponent<AudioSource> ().played);
	}

	[Fact]
	public void PallRandomAnimationSwitchesUntilStopped ()
	{
		GameObject princess = With<PallRandomAnimation> ("Princess");
		Animation animation = princess.AddComponent<Animation> ();
		AudioSource audio = princess.AddComponent<AudioSource> ();
		PallRandomAnimation pall = princess.GetComponent<PallRandomAnimation> ();
		pall.AnimationNames.AddRange (new[] { "Idle", "Dance", "Wave" });
		pall.AnimationSound.Add (clip);
		// Starts on the first name. Within 20 frames of 0.1 s it is expected to switch to another
		// name with the one sound, then fall back to Idle within another 2 s.
		pall.StartAnimation ();
		Assert.Equal ("Idle", animation.playing);
		for (int frame = 0; frame < 20 && animation.playing == "Idle"; frame++)
			Engine.RunFrame (0.1f);
		Assert.Contains (animation.playing, new[] { "Dance", "Wave" });
		Assert.Equal (new[] { clip }, audio.played);
		for (int frame = 0; frame < 20 && animation.playing != "Idle"; frame++)
			Engine.RunFrame (0.1f);
		Assert.Equal ("Idle", animation.playing);

		// After StopAnimation, whatever was playing stays for 3 s and the audio is silent.
		// PlayIdelAnimation, called 1.5 s into a new run, ends that run on Idle.
		pall.StopAnimation ();
		string stoppedAt = animation.playing;
		Engine.RunFrames (30, 0.1f);
		Assert.Equal (stoppedAt, animation.playing);
		Assert.False (audio.isPlaying);

		pall.StartAnimation ();
		Engine.RunFrames (15, 0.1f);
		pall.PlayIdelAnimation ();
		Engine.RunFrames (30, 0.1f);
		Assert.Equal ("Idle", animation.playing);
	}

	[Fact]
	public void ChSoundPlaysAtIntervalsOnceTheFirstStrokeIsTaken ()
	{
		BallScript ball = Ball ();
		AudioSource chatter = With<AudioSource> ("Chatter").GetComponent<AudioSource> ();
		chatter.gameObject.AddComponent<ChSound> ().Clips.Add (clip);
		AudioSource silent = With<AudioSource> ("Silent").GetComponent<AudioSource> ();
		silent.gameObject.AddComponent<ChSound> ();
		// While isFirstStrock is still true, 5 s pass without chatter. Once it is false, the next
		// 5 s give one to three plays, and a ChSound with no clips plays nothing.
		Engine.RunFrames (50, 0.1f);
		Assert.Empty (chatter.played);

		ball.isFirstStrock = false;
		Engine.RunFrames (50, 0.1f);
		Assert.InRange (chatter.played.Count, 1, 3);
		Assert.Empty (silent.played);
	}

	[Fact]
	public void DragonFireSwitchesTheFireworksOnAndOff ()
	{
		DragonFire dragon = With<DragonFire> ("Dragon").GetComponent<DragonFire> ();
		dragon.Fire = clip;
		GameObject firework = new GameObject ("Firework");
		firework.SetActive (false);
		dragon.FireWorks.Add (firework);
		// Both flags only turn on (|=): on records that the firework was active in some frame of
		// the 4 s, and offAgain that it went inactive after that.
		bool on = false, offAgain = false;
		for (int frame = 0; frame < 80; frame++)
		{
			Engine.RunFrame (0.05f);
			on |= firework.activeSelf;
			offAgain |= on && !firework.activeSelf;
		}
		Assert.True (on && offAgain);
		Assert.Contains (clip, dragon.GetComponent<AudioSource> ().played);
	}

	[Fact]
	public void CoinsAlongTheSpawnPathInNameOrder ()
	{
		GameObject coin = Engine.Prefab ("Coin");
		coin.tag = "Coin";
		// P2 is made before P1, at x 10 and 0. Coins at 0, 3, 6 and 10 show that the path runs P1
		// to P2 by name, not by creation order, and that the end point gets a coin. Rounding to 3
		// places takes out float error.
		foreach (string point in new[] { "P2", "P1" })
			new GameObject (point) { tag = "CoinSpanPoints" }.transform.position = new Vector3 (point == "P2" ? 10 : 0, 0, 0);
		With<CoinGeneraterScript> ("Coins").GetComponent<CoinGeneraterScript> ().Coin = coin;
		Engine.RunFrames (10, 0.02f);
		Assert.Equal (new[] { 0.0, 3.0, 6.0, 10.0 }, GameObject.FindGameObjectsWithTag ("Coin").Select (c => Math.Round (c.transform.position.x, 3)));
	}

	[Fact]
	public void MillTriggerFlagsTheBallWhileInside ()
	{
		BallScript ball = Ball ();
		Collider ballCollider = ball.GetComponent<Collider> ();
		GameObject mill = With<MillTriger> ("Mill");
		mill.SendMessage ("OnTriggerEnter", ballCollider);
		// Enter sets isInObstical and the ball's Exit clears it; Stay sets it again, and an Exit
		// from another collider (Rock) leaves it set.
		Assert.True (ball.isInObstical);
		mill.SendMessage ("OnTriggerExit", ballCollider);
		Assert.False (ball.isInObstical);
		mill.SendMessage ("OnTriggerStay", ballCollider);
		mill.SendMessage ("OnTriggerExit", With<Collider> ("Rock").GetComponent<Collider> ());
		Assert.True (ball.isInObstical);
	}

	[Fact]
	public void BlueMonsterStartsTheCameraOnceOnItsFirstCollisionNotWithTheBall ()
	{
		GameObject camera = With<AudioSource> ("Main Camera", "MainCamera");
		InitCamera initCamera = camera.AddComponent<InitCamera> ();
		initCamera.windAudioClip2 = clip;
		GameObject monster = With<BlueMonsterTriger> ("Blue monster");
		Collision withBall = new Collision (Ball ().GetComponent<Collider> ());
		Collision withGround = new Collision (With<Collider> ("Ground").GetComponent<Collider> ());
		Engine.RunFrame (0.1f);

		// A collision with the ball does not count; the first one with the ground sets
		// isCollideGrounded. No sound is expected within 1 s, and after a second ground collision,
		// 2 s more give exactly one play of windAudioClip2.
		monster.SendMessage ("OnCollisionEnter", withBall);
		Assert.False (initCamera.isCollideGrounded);
		monster.SendMessage ("OnCollisionEnter", withGround);
		Assert.True (initCamera.isCollideGrounded);
		Engine.RunFrames (4, 0.25f);
		Assert.Empty (camera.GetComponent<AudioSource> ().played);
		monster.SendMessage ("OnCollisionEnter", withGround);
		Engine.RunFrames (8, 0.25f);
		Assert.Equal (new[] { clip }, camera.GetComponent<AudioSource> ().played);
	}

	[Fact]
	public void ShadowStaysAboveThePlayer ()
	{
		// The shadow is expected 10 units straight above the player, facing nearly but not exactly
		// straight down (forward.y -0.9994), and it follows when the player moves.
		Transform player = Ball ().transform;
		player.position = new Vector3 (1, 2, 3);
		Transform shadow = With<ShadowFollow> ("Shadow").transform;
		Engine.RunFrame (0.1f);
		Assert.Equal (new Vector3 (1, 12, 3), shadow.position);
		Assert.Equal (-0.9994f, shadow.forward.y, 3);

		player.position = new Vector3 (5, 0, 5);
		Engine.RunFrame (0.1f);
		Assert.Equal (new Vector3 (5, 10, 5), shadow.position);
	}

	[Fact]
	public void CfxMotionHelpersMoveBySpeedPerSecond ()
	{
		Transform autoRotate2 = With<CFX2_AutoRotate> ("AutoRotate2").transform;
		CFX_AutoRotate autoRotate = With<CFX_AutoRotate> ("AutoRotate").GetComponent<CFX_AutoRotate> ();
		autoRotate.rotation = new Vector3 (0, 90, 0);
		autoRotate.space = Space.World;
		CFX_Demo_RandomDirectionTranslate randomTranslate = With<CFX_Demo_RandomDirectionTranslate> ("RandomTranslate").GetComponent<CFX_Demo_RandomDirectionTranslate> ();
		randomTranslate.gravity = true;
		Transform translate = With<CFX_Demo_Translate> ("Translate").transform;
		CFX_Demo_RotateCamera rotateCamera = With<CFX_Demo_RotateCamera> ("RotateCamera").GetComponent<CFX_Demo_RotateCamera> ();
		rotateCamera.rotationCenter = new GameObject ("Centre").transform;
		rotateCamera.transform.position = new Vector3 (10, 0, 0);
		// All checks below come after 1 s (4 × 0.25 s).
		Engine.RunFrames (4, 0.25f);

		// 0.6428 is sin 40°, the forward.x after a 40° turn about y.
		Assert.Equal (0.6428f, autoRotate2.forward.x, 3);
		// (0, 90, 0) per second in World space gives 90° about y in 1 s, so forward becomes (1, 0,
		// 0).
		Assert.Equal (1f, autoRotate.transform.forward.x, 3);
		Vector3 moved = randomTranslate.transform.position;
		// The random direction is expected to have no x and a positive z. With gravity on, y falls
		// by 9.81, the same as four steps of 9.81 × 0.25.
		Assert.True (moved.x == 0 && moved.z > 0);
		Assert.Equal (-9.81f, moved.y, 3);
		// The translate helper moves 30 units along z in the second.
		Assert.Equal (30f, translate.position.z, 3);
		// The camera orbits the centre at the origin from (10, 0, 0): x = 10 cos 30° = 8.660 after
		// 1 s, so 30° a second, with the radius kept at 10.
		Assert.Equal (8.660f, rotateCamera.transform.position.x, 3);
		Assert.Equal (10f, rotateCamera.transform.position.magnitude, 3);

		// rotating is static: with it off the camera holds still, and it is set back on before the
		// assert so that it does not stay off.
		CFX_Demo_RotateCamera.rotating = false;
		Engine.RunFrames (4, 0.25f);
		CFX_Demo_RotateCamera.rotating = true;
		Assert.Equal (8.660f, rotateCamera.transform.position.x, 3);
	}

	[Fact]
	public void CfxLifetimeHelpers ()
	{
		// The setup is two bursts (one set to only deactivate), a parent with one child, and a
		// particle system with a child under CFX_ShurikenThreadFix, whose emission is expected off
		// at once.
		GameObject destroyed = With<CFX_AutoDestructShuriken> ("Burst");
		GameObject deactivated = With<CFX_AutoDestructShuriken> ("Reusable burst");
		deactivated.GetComponent<CFX_AutoDestructShuriken> ().OnlyDeactivate = true;
		foreach (GameObject burst in new[] { destroyed, deactivated })
			burst.GetComponent<ParticleSystem> ().Play (true);
		GameObject parent = With<CFX_AutodestructWhenNoChildren> ("Parent");
		GameObject child = new GameObject ("Child");
		child.transform.parent = parent.transform;
		GameObject sparks = With<ParticleSystem> ("Sparks");
		With<ParticleSystem> ("Sparks child").transform.parent = sparks.transform;
		sparks.AddComponent<CFX_ShurikenThreadFix> ();
		Assert.All (sparks.GetComponentsInChildren<ParticleSystem> (), ps => Assert.False (ps.enableEmission));

		Engine.RunFrames (3, 0.25f);
		// After 0.75 s everything is still present and the sparks emit. Object's implicit bool
		// counts destroyed objects as false, so once the child is gone the first burst and the
		// parent read false, while the reusable burst remains, inactive.
		Assert.True (destroyed && deactivated.activeSelf && parent);
		Assert.All (sparks.GetComponentsInChildren<ParticleSystem> (), ps => Assert.True (ps.enableEmission && ps.IsAlive (false)));

		GameObject.Destroy (child);
		Engine.RunFrames (3, 0.25f);
		Assert.False (destroyed || parent);
		Assert.True (deactivated && !deactivated.activeSelf);

		CFX_InspectorHelp help = With<CFX_InspectorHelp> ("Help").GetComponent<CFX_InspectorHelp> ();
		help.Locked = true;
		// Calls the non-public instance method whose ContextMenu item is Unlock editing; Single
		// needs exactly one such method.
		typeof (CFX_InspectorHelp).GetMethods (BindingFlags.NonPublic | BindingFlags.Instance)
			.Single (m => m.GetCustomAttribute<ContextMenu> ()?.menuItem == "Unlock editing").Invoke (help, null);
		Assert.False (help.Locked);
	}
}
