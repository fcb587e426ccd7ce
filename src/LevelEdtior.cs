/*
 * Holds the category and level being played as a singleton. Awake copies them from PlayerPrefs
 * through LevelManager, where both default to 1, and the level is read under the current group's
 * key. SetCurrentLevel changes only these fields, not PlayerPrefs.
 */
using UnityEngine;
using QualatraLevelManager;

/// <summary>
/// The category (group) and level being played, read from LevelManager when the scene wakes.
/// </summary>
public class LevelEdtior : MonoBehaviour
{

	#region Public Member Declarations

	public	static LevelEdtior                              Instance;
	public	int                                             CurrentCategory;
	public	int                                             CurrentLevel;

	#endregion

	#region Unity Lifecycle Methods

	void                                            Awake                        ()
	{
		Instance								= this;
		CurrentCategory							= LevelManager.GetCurrentGroup ();
		CurrentLevel							= LevelManager.GetCurrentLevelInCurrentGroup ();
	}

	#endregion

	#region Public Member Methods

	public	void                                    SetCurrentLevel              (int category, int level)
	{
		CurrentCategory							= category;
		CurrentLevel							= level;
	}

	#endregion
}
