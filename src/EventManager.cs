/*
 * When the SHOWSCORE state is entered after a win, unlocks the next level of the current group and
 * then computes a star rating. Start stores the static instance and subscribes UpdateStage to
 * GameManager.onEnterState, which passes state IDs as strings. OnDestroy removes that
 * subscription.
 */
using UnityEngine;

public class EventManager : MonoBehaviour
{

	#region Public Member Declarations

	public	static EventManager                                     instance;
	public	GameObject												StartUpCamer;

	#endregion

	#region Unity Lifecycle Methods

	// Use this for initialization
	void                                            Start                               ()
	{
		instance																		= this;
		GameManager.onEnterState														+= UpdateStage;
	}

	void                                            OnDestroy                           ()
	{
		GameManager.onEnterState														-= UpdateStage;
	}

	#endregion

	#region Other Methods

	void                                            UpdateStage                         (string stateID)
	{
		// States are matched by the enum member's name string, so the IDs passed to
		// GameManager.enterState must match GameScript.State names exactly.
		if (stateID == GameScript.State.SHOWSCORE.ToString())
		{
			if (BallScript.instance.m_won)
			{
				int                                         currentLevelID                  =       QualatraLevelManager.LevelManager.GetCurrentLevelInCurrentGroup();
				int                                         currentGroupID                  =       QualatraLevelManager.LevelManager.GetCurrentGroup ();
				int                                         levelsCount                     =       QualatraLevelManager.LevelManager.GetLevelsCountInGroup (currentGroupID);
				int                                         lastUnlockedLevel               =       QualatraLevelManager.LevelManager.GetLastUnlockedLevelInGroup (currentGroupID);

				// Unlocking happens only when the level just won is at or past the last unlocked
				// one, so replaying an earlier level unlocks nothing. For example, winning level 3
				// with level 3 as the last unlocked in a 10-level group unlocks level 4.
				if (currentLevelID >= lastUnlockedLevel)
				{
					// The group's last level has no next level to unlock.
					if (currentLevelID != levelsCount)
					{
						QualatraLevelManager.LevelManager.UnlockNextLevelInGroup(currentGroupID, currentLevelID + 1);
					}
				}


				SetupStar ();
			}

		}
	}

	/// <summary>
	/// Maps OriginalNumberOfStrokes to 0 to 3 stars using per-group thresholds. Groups outside 1 to
	/// 4, or more than 7 strokes, give 0. For example, group 2 with 5 strokes fails 5 &lt;= 4,
	/// passes 5 &lt;= 6 and returns 2.
	/// </summary>
	public	int                                         SetupStar                           ()
	{
		GameScript							gameScript			=			GameScript.Instance;

		int									noOfStrokes			=			gameScript.OriginalNumberOfStrokes;

		int									currentGroup		=			QualatraLevelManager.LevelManager.GetCurrentGroup ();
		// Group 1: up to 3 strokes gives 3 stars, exactly 4 gives 2, and 5 to 7 gives 1.
		if (currentGroup == 1)
		{
			if (noOfStrokes <= 3)
			{
				return 3;
			}
			else if (noOfStrokes > 3 && noOfStrokes <= 4)
			{
				return 2;
			}
			else if (noOfStrokes > 4 && noOfStrokes <= 7)
			{
				return 1;
			}
		}
		// Group 2: up to 4 gives 3, 5 or 6 gives 2, and 7 gives 1.
		if (currentGroup == 2)
		{
			if (noOfStrokes <= 4)
			{
				return 3;
			}
			else if (noOfStrokes > 4 && noOfStrokes <= 6)
			{
				return 2;
			}
			else if (noOfStrokes > 6 && noOfStrokes <= 7)
			{
				return 1;
			}
		}
		// Groups 3 and 4 share thresholds: up to 5 gives 3, 6 gives 2, and 7 gives 1.
		if (currentGroup == 3 || currentGroup == 4)
		{
			if (noOfStrokes <= 5)
			{
				return 3;
			}
			else if (noOfStrokes > 5 && noOfStrokes <= 6)
			{
				return 2;
			}
			else if (noOfStrokes > 6 && noOfStrokes <= 7)
			{
				return 1;
			}
		}
		return 0;
	}

	#endregion
}
