/*
 * On the first collision with an object whose collider has no BallScript component, calls
 * InitCamera.Instance.StartMovingLeft once. Every later collision is ignored.
 */
using UnityEngine;

public class BlueMonsterTriger : MonoBehaviour
{

	#region Public Member Declarations

	public	AudioClip                                       AcClip;

	/// <summary>
	/// Latches true after the first qualifying hit and is never reset here.
	/// </summary>
	bool isCollistionEnter;

	#endregion

	#region Unity Lifecycle Methods

	// Use this for initialization
	void                                            Start                        ()
	{
		
	}

	public	void                                    OnCollisionEnter             (Collision ci)
	{
		if (isCollistionEnter)
		{
			return;
		}
		if (ci.collider.GetComponent<BallScript> ())
		{
			return;
		}
		InitCamera.Instance.StartMovingLeft ();
		isCollistionEnter = true;
	}

	#endregion
}
