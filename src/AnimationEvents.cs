/*
 * Plays sound effects through the required AudioSource. Every method checks the "MusicActive"
 * player preference first and stays silent unless it reads 1, and an unset key counts as 1.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(AudioSource))]
public class AnimationEvents : MonoBehaviour
{

	#region Public Member Declarations

	public	List<AudioClip>		Clips = new List<AudioClip> ();
	public	int					ClipIndex;

	#endregion

	#region Public Member Methods

	/// <summary>
	/// The clip comes from ClipIndex rather than the argument, so ClipIndex must lie in
	/// 0..Clips.Count-1 or the list indexer throws.
	/// </summary>
	public	void                PlayClips                   (int i)
	{
		if (PlayerPrefs.GetInt ("MusicActive", 1) == 1)
		{
			GetComponent<AudioSource> ().PlayOneShot (Clips[ClipIndex]);
		}
	}

	/// <summary>
	/// PlayOneShot layers the clip over anything already playing on the same source instead of
	/// replacing it.
	/// </summary>
	public	void                SoundPrincess                   (AudioClip c)
	{
		if (PlayerPrefs.GetInt ("MusicActive", 1) == 1)
		{
			GetComponent<AudioSource> ().PlayOneShot (c);
		}
	}

	public	void                SoundUnicorn                   (AudioClip c)
	{
		if (PlayerPrefs.GetInt ("MusicActive", 1) == 1)
		{
			GetComponent<AudioSource> ().PlayOneShot (c);
		}
	}

	#endregion
}
