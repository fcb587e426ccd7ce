/*
 * Serializable record pairing Wall and floor materials with a GroupID and the LeveFrom to LevelTo
 * bounds.
 */
using UnityEngine;

[System.Serializable]
public class ChangeMatrial
{

	#region Public Member Declarations

	public	Material            Wall;
	public	Material            floor;
	public	int                 GroupID;
	public	int                 LeveFrom;
	public	int                 LevelTo;

	#endregion
}
