/*
 * Static event hub: StartGame, AnimationChange and ItemCollected each raise their matching static
 * event. Because the events are static, they outlive scene objects, so subscribers must remove
 * their handlers when destroyed, as AnimationManager does in OnDestroy.
 */
using UnityEngine;


public class EventDelegate : MonoBehaviour
{

	#region Public Member Declarations

	public	delegate void                                   StartGameDelegate           ();
	public	static event StartGameDelegate                  onStartGame;
	public	delegate void                                   AnimationChangeDelegate     (EnumAnimationType animationType);
	public	static event AnimationChangeDelegate            onAnimationChange;
	public	delegate void                                   ItemCollctedDelegate        (int val);
	public	static event ItemCollctedDelegate               onItmeCollected;

	#endregion

	#region Public Member Methods

	public	static void                                     StartGame                   ()
	{
		// The null check makes raising a no-op when nobody has subscribed. A handler that throws
		// stops every later handler in the invocation list.
		if (onStartGame != null)
		{
			onStartGame ();
		}
	}

	public	static void                                     AnimationChange             (EnumAnimationType animationType)
	{
		if (onAnimationChange != null)
		{
			onAnimationChange (animationType);
		}
	}

	public	static void                                     ItemCollected               (int val)
	{
		if (onItmeCollected != null)
		{
			onItmeCollected (val);
		}
	}

	#endregion
}
