using UnityEngine;

/// <summary>
/// The monster curled into a ball, tagged "Player". The steering buttons set LeftOrRight and the fire
/// button sets isFireButtonPressed; Update turns the ball and takes one stroke a press.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(AudioSource))]
public class BallScript : MonoBehaviour
{

	#region Public Member Declarations

	public	static BallScript                               instance;
	public	float                                           turnSpeed                   =       90.0f;
	public	float                                           power                       =       500.0f;
	public	bool                                            isFirstStrock               =       true;
	public	bool                                            m_won;
	public	bool                                            isBallWin;
	public	bool                                            isInObstical;
	public	bool                                            isFireButtonPressed;
	public	float                                           LeftOrRight;

	#endregion

	#region Unity Lifecycle Methods

	void                                            Awake                        ()
	{
		instance								= this;
	}

	// Update is called once per frame
	void                                            Update                       ()
	{
		// LeftOrRight is +0.5 or -0.5 while a steering button is held, 0 otherwise.
		transform.Rotate (Vector3.up * LeftOrRight * turnSpeed * Time.deltaTime, Space.World);
		if (isFireButtonPressed)
		{
			isFireButtonPressed					= false;
			TakeStroke ();
		}
	}

	void                                            OnTriggerEnter               (Collider other)
	{
		if (m_won || other.tag != "Hole")
		{
			return;
		}
		m_won									= true;
		isBallWin								= true;
		InitCamera.Instance.StartWin (other.gameObject, gameObject);
		GameManager.enterState (GameScript.State.SHOWSCORE.ToString ());
	}

	#endregion

	#region Public Member Methods

	public	Vector3                                 getPos                       ()
	{
		return transform.position;
	}

	public	void                                    PlaySoundClip                (AudioClip clip)
	{
		GetComponent<AudioSource> ().PlayOneShot (clip);
	}

	public	void                                    PlayRotaion                  ()
	{
		EventDelegate.AnimationChange (EnumAnimationType.wrrapingToRoll);
	}

	#endregion

	#region Other Methods

	/// <summary>
	/// With strokes left the ball is pushed along its forward; with none left the game fails.
	/// </summary>
	void                                            TakeStroke                   ()
	{
		GameScript							gameScript			=			GameScript.Instance;

		if (gameScript.currentNumberOfStrokes >= gameScript.maxNomStrokes)
		{
			gameScript.isFailed					= true;
			return;
		}
		gameScript.currentNumberOfStrokes++;
		gameScript.OriginalNumberOfStrokes++;
		isFirstStrock							= false;
		GetComponent<Rigidbody> ().AddForce (transform.forward * power);
	}

	#endregion
}
