/*
 * Shows the FireWorks objects in endless rounds: each object gets its own random delay of 0.3 to 2
 * seconds, then stays active for 1.5 seconds, with the Fire clip played when MusicActive is 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DragonFire : MonoBehaviour {

	public AudioClip Fire;
	AudioSource Ac;

	public List<GameObject> FireWorks = new List<GameObject>();

	void OnEnable () {
		Ac = GetComponent<AudioSource>();
		if (!Ac) {
			Ac = gameObject.AddComponent<AudioSource>();
		}
	}
	
	// Use this for initialization
	void Start () {
		StartCoroutine (StartForeWorks ());
	}
	
	IEnumerator StartForeWorks () {
		while (true) {
			float t = 0;
			foreach(GameObject g in FireWorks) {
				float f = Random.Range(0.3f,2);
				t += f;
				StartCoroutine(PlayFireWork(g, f));
			}
			// The sum of all delays plus 1.5 covers every firework's lifetime; for example, delays
			// of 0.5 and 1 make the round wait 3 seconds.
			yield return new WaitForSeconds(t + 1.5f);
		}
	}

	IEnumerator PlayFireWork(GameObject g, float t) {
		yield return new WaitForSeconds (t);
		g.SetActive (true);
		if (PlayerPrefs.GetInt ("MusicActive", 1) == 1 && Fire) {
			Ac.PlayOneShot(Fire);
		}
		yield return new WaitForSeconds (1.5f);
		g.SetActive (false);
	}

}
