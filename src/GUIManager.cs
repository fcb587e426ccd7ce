/*
 * Shows and hides the HUD panels according to the game state and refreshes their labels while play
 * is under way. Start subscribes onEnterState to GameManager.onEnterState and finds the GameScript
 * on the object tagged "Game". Each state change hides the panels and sets RenderState, and from
 * the next frame Update turns that state's panels back on every frame. When GameScript reports
 * failure, or the state is SHOWSCORE, a coroutine runs once, waits half a second and, if the ball
 * has not won, spawns the level-completed object marked unsuccessful. After that, Update does
 * nothing more.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class GUIManager : MonoBehaviour {

	public GameObject PlayButton;
	public GameObject PlayButton2;
	
	public GameObject Strock;
	public GameObject Pair;
	public GameObject Level;
	public GameObject Cover;
	public GameObject Coins;
	public GameObject pause;
	public GameObject Retry2;
	public GameObject Resume;
	public GameObject TakeBig8;
	public GameObject BacktoMain;
	public GameObject Replay;
	public GameObject Next;
	public GameObject MOveLeft;
	public GameObject MoveRight;
	public GameObject Control;
	public GameObject WinMessage;
	
	/// <summary>
	/// Looked up in Start and again in every Update while null; RenderPlayGUI reads from it without
	/// a null check.
	/// </summary>
	private GameScript m_gameScript;
	
	private enum enumRenderState {
		initial,
		play,
		pause,
		gameOver,
		Next
	};
	
	/// <summary>
	/// Written by onEnterState and by Update while no GameScript is found, and read by Update each
	/// frame to pick the panels to show.
	/// </summary>
	private enumRenderState RenderState = enumRenderState.initial;
	private enumRenderState PriviousRenderState = enumRenderState.initial;
	private bool m_on = false;
	 
	public static GUIManager Instance;
	// Use this for initialization
	void Start () {
		
		Instance = this;
		// Undone in OnDestroy, so a destroyed manager stays off the static event's call list.
		GameManager.onEnterState +=new GameManager.EnterState(onEnterState); 
		
		// find our game state script - we need it
		GameObject gameObject = GameObject.FindWithTag( "Game");
		if( gameObject)
			m_gameScript = gameObject.GetComponent<GameScript>();
		
		RenderState = enumRenderState.initial;
		
		
		
	}
	void OnDestroy () {
		GameManager.onEnterState -= onEnterState;
	}
	private void CheckLevelCompletedMenuButton()
	{
		Application.LoadLevel(2);	
	}
	private void CheckLevelCompletedRestartButton()
	{
		Application.LoadLevel(3);		
	}
	/// <summary>
	/// Only sets the InitCamera offset to (1,1,1) when one exists; it loads no scene.
	/// </summary>
	private void CheckLevelCompletedNextButton()
	{
		InitCamera camera = FindObjectOfType( typeof(InitCamera)) as InitCamera;
		if (camera != null) {
			camera.cameraOffset = new Vector3 (1f, 1f, 1f);
		}
		
		
		
	}
	/// <summary>
	/// Latch set by RenderGameOverGUI; once true, Update returns at once for the rest of this
	/// object's life.
	/// </summary>
	bool isLevelFailedStarted = false;
	
	void  Update  (){
		if (isLevelFailedStarted == true)
			return;
		
		if (m_gameScript == null) {
			GameObject gameObject = GameObject.FindWithTag ("Game");
			if (gameObject)
				m_gameScript = gameObject.GetComponent<GameScript> ();
			
			// Falls back to the initial view until a GameScript is found.
			RenderState = enumRenderState.initial;
		}
		// Checked before the switch, so failure overrides whatever RenderState holds.
		if(m_gameScript != null && m_gameScript.isFailed)
		{
			// The coroutine sets the latch before its first yield, so later frames return early
			// and only one coroutine runs.
			StartCoroutine(RenderGameOverGUI());
			return;	
		}
		// Next has no case, so nothing is shown in that state.
		switch(RenderState)
		{
		case enumRenderState.initial:
			startGame();
			break;
		case enumRenderState.play:
			RenderPlayGUI();
			break;
		case enumRenderState.pause:
			RenderPauseGUI();
			break;
		case enumRenderState.gameOver:
			StartCoroutine(RenderGameOverGUI());
			break;
		}
		
		PriviousRenderState = RenderState;   
	}
	
	void startGame() {
		if(!PlayButton.activeSelf)
			PlayButton.SetActive(true);
	}
	
	public void onEnterState( string  stateID) {
		// Hides every panel first, so each state only has to turn its own panels back on in
		// Update.
		ResetButtons();
		
		// IDs are compared with the enum names; an ID that matches none leaves RenderState as it
		// was, with the panels hidden until Update shows them again.
		if(stateID.Equals(GameScript.State.INIT.ToString()))
			RenderState = enumRenderState.initial;
		if( stateID.Equals(GameScript.State.PLAY.ToString()) || stateID.Equals(GameScript.State.WATER_HAZARD.ToString()) || stateID.Equals(GameScript.State.ROLL.ToString()))
			RenderState = enumRenderState.play;
		if ( stateID.Equals( GameScript.State.PAUSE.ToString()))
			RenderState = enumRenderState.pause;
		if(stateID.Equals(GameScript.State.SHOWSCORE.ToString()))
			RenderState = enumRenderState.gameOver; 
		
	}
	
	void RenderPlayGUI() {
		
		if(!Strock.activeSelf)
			Strock.SetActive(true);
		
		
		
		if(!pause.activeSelf) 
		{   
			pause.SetActive(true); 
		}
		if(!Retry2.activeSelf)  
			Retry2.SetActive(true);
		
		if(!Cover.activeSelf)  
			Cover.SetActive(true);
		if(!Level.activeSelf)  
			Level.SetActive(true);
		if(!Coins.activeSelf)  
			Coins.SetActive(true);
		
		
		int nstroks = m_gameScript.getNomStrokes();
		int npar = m_gameScript.getPar();
		int coins = m_gameScript.CoinsCollected;	
		
		// Rebuilt every frame; for example 4 strokes gives "STROKES 4".
		Strock.GetComponent<UILabel>().text = "STROKES " +nstroks.ToString();
		
		Level.GetComponent<UILabel>().text = "Level "+ QualatraLevelManager.LevelManager.GetCurrentLevelInCurrentGroup();
		Coins.GetComponent<UILabel>().text = "DIAMONDS "+ coins.ToString();

	}
	
	
	void RenderPauseGUI( ) {
		
		if(!Resume.activeSelf) 
			Resume.SetActive(true);
		
		
		
		
		if(!BacktoMain.activeSelf)  
			BacktoMain.SetActive(true);
		
		

		PlayButton2.SetActive(true);
		
		
		// ResetButtons does not turn these three back on.
		MOveLeft.SetActive(false);
		MoveRight.SetActive(false);
		Control.SetActive(false);
	}
	
	private IEnumerator RenderGameOverGUI( ) {
		if (isLevelFailedStarted == true)
			yield break;
		
		isLevelFailedStarted = true;

		// The half-second delay runs before the win check.
		yield return new WaitForSeconds (0.5f);
		
		// When the ball has won, nothing is spawned here.
		if (!BallScript.instance.isBallWin) {
			BallScript.instance.gameObject.transform.rotation = Quaternion.identity;
			
			
			QualatraLevelCompleted.LevelCompleted.secondsCountPoints = 2f;
			QualatraLevelCompleted.LevelCompleted.success = false;	
			
			// Looks up the prefab named "LEVEL_COMPLETED" in the reference list, after the static
			// LevelCompleted fields have been set.
			GameObject.Instantiate (ReferenceScript.instance.ReferenceObjects.Find (m => m.name == "LEVEL_COMPLETED"));
		}

	}
	
	void ResetButtons() {
		
		// Each reference is null-checked, so unassigned slots are skipped.
		if(PlayButton)
		  PlayButton.SetActive(false);
		if(Strock)
		  Strock.SetActive(false);
		
		
		if(pause)
		   pause.SetActive(false);
		if(Retry2)
            Retry2.SetActive(false);
		
		if(Resume)
			Resume.SetActive(false);
		
		
		
		
		if(TakeBig8)
            TakeBig8.SetActive(false);
		
		if(BacktoMain)  
		    BacktoMain.SetActive(false);  
		
		if(Replay)  
		  Replay.SetActive(false);
		if(Next)  
		  Next.SetActive(false);
		
		
		
		if(Cover)  
		  Cover.SetActive(false);	
			
		if(PlayButton2)
		  PlayButton2.SetActive(false);
		if(Level)
		 Level.SetActive(false);
		if(Coins)
	    Coins.SetActive(false);
		
	}
	
	
	/// <summary>
	/// True when the last unlocked level in the current category is at least the next one; for
	/// example, current 3 and last unlocked 4 gives true.
	/// </summary>
	private bool checkNextLevelIsUnLoack()
	{
		int coniderlevel = QualatraLevelManager.LevelManager.GetLastUnlockedLevelInGroup(LevelEdtior.Instance.CurrentCategory );
		if(coniderlevel >= LevelEdtior.Instance.CurrentLevel +1 )
		{
			return true;
		}
		return false;
	}
	
}
