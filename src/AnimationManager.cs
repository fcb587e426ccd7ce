/*
 * Drives a legacy Animation component from a state value that other code changes by raising
 * EventDelegate.AnimationChange. Start subscribes to that static event, resets the state to Idile
 * and publishes this object as the static instance. Every frame, Update cross-fades over 0.2
 * seconds to the clip named for the current state. OnDestroy unsubscribes, so the static event
 * keeps no reference to a destroyed component.
 */
using UnityEngine;

public class AnimationManager : MonoBehaviour
{

	#region Public Member Declarations

	/// <summary>
	/// This is assigned only in Start, so code that runs before this Start sees null.
	/// </summary>
	public	static AnimationManager	instance;
	public	EnumAnimationType		AnimationType;

	#endregion

	#region Unity Lifecycle Methods

	// Use this for initialization
	void                                            Start                        ()
	{
		EventDelegate.onAnimationChange += AnimationChang;
		AnimationType							= EnumAnimationType.Idile;
		instance								= this;
	}

	// Update is called once per frame
	void                                            Update                       ()
	{
		// CrossFade is issued again every frame for the same state. Any value without a case falls
		// to default and starts no new fade.
		switch (AnimationType)
		{
		case EnumAnimationType.Idile:
			{
				GetComponent<Animation> ().CrossFade ("Idle", 0.2f);
			}
			break;
		case EnumAnimationType.wrrapingToRoll:
			{
				GetComponent<Animation> ().CrossFade ("transforming to ball", 0.2f);
			}
			break;
		case EnumAnimationType.RollPosition:
			{
				GetComponent<Animation> ().CrossFade ("ball position", 0.2f);
			}
			break;
		case EnumAnimationType.BackWordWalking:
			{
				GetComponent<Animation> ().CrossFade("Jump", 0.2f);
			}
			break;
		case EnumAnimationType.fly:
			{
				GetComponent<Animation>().CrossFade("fly away", 0.2f);
			}
			break;
		case EnumAnimationType.Win:
			{
				GetComponent<Animation> ().CrossFade ("Win - fly animation", 0.2f);
				
			}
			break;
		default:
			break;
		}
	}

	void                                            OnDestroy                    ()
	{
		EventDelegate.onAnimationChange -= AnimationChang;
	}

	#endregion

	#region Other Methods

	void                                            AnimationChang               (EnumAnimationType animationType)
	{
		AnimationType							= animationType;
	}

	#endregion
}
