using UnityEngine;
using System.Collections;

/// <summary>
/// Plays a clip once on this object's AudioSource after Delay seconds.
/// </summary>
public class PlaySoundWithDelay : MonoBehaviour
{

	#region Public Member Declarations

	public	float				Delay = 0.5f;

	#endregion

	#region Public Member Methods

	public	void                PlaySound                   (AudioClip clip)
	{
		StartCoroutine (PlayAfterDelay (clip));
	}

	#endregion

	#region Other Methods

	IEnumerator                                     PlayAfterDelay               (AudioClip clip)
	{
		yield return new WaitForSeconds (Delay);
		GetComponent<AudioSource> ().PlayOneShot (clip);
	}

	#endregion
}
