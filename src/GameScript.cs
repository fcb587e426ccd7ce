/*
 * Keeps one level's counters and outcome as a singleton that Awake sets, and BallScript reads and
 * raises the stroke counters through Instance. Start subscribes to EventDelegate.onItmeCollected
 * and enters INIT. OnDestroy unsubscribes, so a destroyed GameScript is not called by later
 * events.
 */
using UnityEngine;

/// <summary>
/// The game's state and counters on the object tagged "Game". Coins add to CoinsCollected through
/// EventDelegate.onItmeCollected; the ball counts the strokes and sets isFailed when none are left.
/// </summary>
public class GameScript : MonoBehaviour
{

	#region Public Member Declarations

	/// <summary>
	/// GameManager receives these members by name through ToString, for example "SHOWSCORE", so
	/// renaming a member changes the state string.
	/// </summary>
	public	enum State
	{
		INIT,
		PLAY,
		PAUSE,
		ROLL,
		WATER_HAZARD,
		SUBMTSCORE,
		SHOWSCORE
	}

	public	static GameScript                               Instance;
	/// <summary>
	/// TakeStroke allows a stroke only while currentNumberOfStrokes is below this. With 7, the
	/// eighth press sets isFailed instead.
	/// </summary>
	public	int                                             maxNomStrokes               =       7;
	public	int                                             par                         =       3;
	public	int                                             currentNumberOfStrokes;
	/// <summary>
	/// TakeStroke raises this together with currentNumberOfStrokes; getNomStrokes returns only the
	/// latter.
	/// </summary>
	public	int                                             OriginalNumberOfStrokes;
	public	int                                             CollectedJewel;
	public	int                                             CoinsCollected;
	public	bool                                            isFailed;

	#endregion

	#region Unity Lifecycle Methods

	void                                            Awake                        ()
	{
		Instance								= this;
	}

	// Use this for initialization
	void                                            Start                        ()
	{
		// The subscription is made in Start, not Awake, so a collection raised before the first
		// frame is not counted.
		EventDelegate.onItmeCollected			+= ItemCollected;
		GameManager.enterState (State.INIT.ToString ());
	}

	void                                            OnDestroy                    ()
	{
		EventDelegate.onItmeCollected			-= ItemCollected;
	}

	#endregion

	#region Public Member Methods

	public	int                                     getNomStrokes                ()
	{
		return currentNumberOfStrokes;
	}

	public	int                                     getPar                       ()
	{
		return par;
	}

	public	void                                    resume                       ()
	{
		GameConfig.setPaused (false);
	}

	#endregion

	#region Other Methods

	/// <summary>
	/// Adds each event's value as it is; 3 collected on top of 10 gives 13.
	/// </summary>
	void                                            ItemCollected                (int val)
	{
		CoinsCollected							+= val;
	}

	#endregion
}
