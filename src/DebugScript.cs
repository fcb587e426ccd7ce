/*
 * A component whose only member is an empty Start.
 */
using UnityEngine;

public class DebugScript : MonoBehaviour
{

	#region Unity Lifecycle Methods

	// Use this for initialization
	void                                            Start                        ()
	{

	}

	#endregion
}
