using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the prefabs that scripts instantiate by name, such as LEVEL_COMPLETED.
/// </summary>
public class ReferenceScript : MonoBehaviour
{

	#region Public Member Declarations

	public	static ReferenceScript		instance;
	public	List<GameObject>			ReferenceObjects = new List<GameObject> ();

	#endregion

	#region Unity Lifecycle Methods

	void                                            Awake                        ()
	{
		instance								= this;
	}

	#endregion
}
