/*
 * While Clips is non-empty, plays one random clip after each random wait between MinInterval and
 * MaxInterval seconds. Playback is skipped while BallScript.instance.isFirstStrock is true or
 * "MusicActive" is not 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChSound : MonoBehaviour
{

	#region Public Member Declarations

	public	List<AudioClip>		Clips = new List<AudioClip> ();
	public	float				MinInterval = 2.0f;
	public	float				MaxInterval = 4.0f;

	#endregion

	#region Unity Lifecycle Methods

	// Use this for initialization
	void                                            Start                        ()
	{
		if (Clips.Count == 0)
		{
			return;
		}
		StartCoroutine (PlayMusic());
	}

	// Update is called once per frame
	void                                            Update                       ()
	{
		
	}

	#endregion

	#region Other Methods

	/// <summary>
	/// Rather than looping, each pass starts a fresh copy of itself and then ends, so only one
	/// chain runs at a time.
	/// </summary>
	IEnumerator                                     PlayMusic                    ()
	{
		// The float Random.Range includes both bounds, so with the defaults each wait is 2 to 4
		// seconds.
		yield return new WaitForSeconds (Random.Range (MinInterval, MaxInterval));
		if (BallScript.instance.isFirstStrock)
		{
			StartCoroutine (PlayMusic ());
			yield break;
		}
		if (PlayerPrefs.GetInt ("MusicActive", 1) == 1)
		{
			// The integer Random.Range excludes its upper bound, so the index stays within
			// 0..Count-1.
			GetComponent<AudioSource> ().PlayOneShot (Clips [Random.Range (0, Clips.Count)]);
		}
		StartCoroutine (PlayMusic ());
	}

	#endregion
}
