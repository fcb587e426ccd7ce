/*
 * Turns clicks and presses on a GUI element into game actions chosen by eventType. Clicks start
 * play, replay through an optional video ad, pause, resume, return to the main menu or advance a
 * level. Presses hold the turn or fire input on BallScript.instance until release.
 */
using UnityEngine; 
using System.Collections;


public class GUIEvent : MonoBehaviour
{
	private GameScript m_gameScript;
	public enum enumEventType
	{
	    /// <summary>
	    /// Take8 has no case in OnClick or OnPress, so like none it does nothing here.
	    /// </summary>
	    none = 0,
		Play = 1,
		RePlay = 2,
		pause = 3,
		Resume = 4,
		Take8 = 5,
		MainMenue=6,
		Next=7,
		TrunLeft=8,
		TrunRight=9,
		Fire=10
	}
	public enumEventType eventType = enumEventType.none;
	// Use this for initialization
	void Start () {
		// The Resume case needs an object tagged "Game" with a GameScript; otherwise m_gameScript
		// stays null.
		GameObject gameObject = GameObject.FindWithTag("Game");
		if (gameObject) 
		m_gameScript = gameObject.GetComponent<GameScript>();
		
	}

	void OnClick()
	{
		switch (eventType)
		{
		case enumEventType.Play:
			// onStartGame subscribers run first, then the PLAY state is entered, then the ball
			// rotation starts.
			EventDelegate.StartGame();
			GameManager.enterState(GameScript.State.PLAY.ToString());
			BallScript.instance.PlayRotaion();
			break;
		case enumEventType.RePlay:
		{

			// If the ad object exists, it receives this object so it can reply through
			// QualatraVideoAdFinished. Otherwise the replay scene loads at once.
			if(GameObject.Find("QualatraVideoAds"))
			{
				GameObject.Find("QualatraVideoAds").SendMessage("QualatraShowVideoAd", gameObject);
			}
			else
			{
				QualatraVideoAdFinished (true);
			}

		}
		break;

        case enumEventType.pause:
		    GameManager.enterState(GameScript.State.PAUSE.ToString());  
			GameConfig.setPaused(true);
		   
		    break;
		case enumEventType.Resume:
			GameManager.enterState(GameScript.State.PLAY.ToString());
			m_gameScript.resume();
			break;
		
		case enumEventType.MainMenue:
			// Restores normal time before loading build index 2, since timeScale carries across
			// scene loads.
			Time.timeScale = 1.0f;
			Application.LoadLevel (2);
			break;
		case enumEventType.Next:
		{
			int level = LevelEdtior.Instance.CurrentLevel;
			int cat = LevelEdtior.Instance.CurrentCategory;
		
			// Both the level manager and LevelEdtior advance only while level is below 18. From 18
			// up, neither index changes, but scene 1 still loads.
			if(level<18)
			{
						QualatraLevelManager.LevelManager.SetCurrentLevelInCurrentGroup(QualatraLevelManager.LevelManager.GetCurrentLevelInCurrentGroup() + 1);
						LevelEdtior.Instance.SetCurrentLevel(cat,level+1);
			}
		    InitCamera instance = FindObjectOfType(typeof(InitCamera)) as InitCamera;
			 if(instance)
			   instance.cameraOffset = new Vector3(1,1,1);
			// After half a second, removes "LEVEL_COMPLETED(Clone)" if it exists, then loads scene
			// 1 asynchronously.
			StartCoroutine(DestroyMyLevelCompleted(0.5f));

		}
		break;

		default:
			
			break;
		}
		
		
		
		
	}

	IEnumerator DestroyMyLevelCompleted (float waitingSeconds)
	{
		yield return new WaitForSeconds (waitingSeconds);
		if (GameObject.Find ("LEVEL_COMPLETED(Clone)"))
		{
			Destroy (GameObject.Find ("LEVEL_COMPLETED(Clone)"));	
		}

		Application.LoadLevelAsync (1);
	}
void OnPress(bool isDown)
	{
		// On release, either turn button sets LeftOrRight to zero, so releasing one stops turning
		// even while the other is still held.
		if (! isDown)
		{
			switch (eventType)
			{
			case enumEventType.TrunLeft:
			case enumEventType.TrunRight:
				BallScript.instance.LeftOrRight = 0.0f;
				break;
			case enumEventType.Fire:
				BallScript.instance.isFireButtonPressed = false;
				break;
			default:

				break;
			}
		}
		else
		{
			switch (eventType)
			{
			case enumEventType.TrunLeft:
				// Left gives +0.5 and right gives -0.5; release sets the value back to 0.
				BallScript.instance.LeftOrRight = 0.5f;
				break;
			case enumEventType.TrunRight:
				BallScript.instance.LeftOrRight = -0.5f;
				break;
			case enumEventType.Fire:
				BallScript.instance.isFireButtonPressed = true;
				break;
			default:
				
				break;
			}
		}
	}

	public void QualatraVideoAdFinished(bool videoPlayStatus)
	{
		// Loads build index 3 whatever videoPlayStatus says, whether the ad object calls back or
		// RePlay calls this directly.
		Application.LoadLevel(3);
	}

}
