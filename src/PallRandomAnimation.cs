/*
 * Once StartAnimation runs, alternates the object's Animation between an idle clip and random
 * other clips at random intervals. Entry 0 of AnimationNames is the idle clip. Each time the timer
 * expires, Update either goes from idle to a random clip with a random sound, played when music is
 * on, or back to idle, and then sets a new timer.
 */
using UnityEngine;
using System.Collections.Generic;
public class PallRandomAnimation : MonoBehaviour {

    public List<string> AnimationNames = new List<string>();
    public List<AudioClip> AnimationSound = new List<AudioClip>();
    public float minInterval = 0.5f;
	public float interval = 1f; 
	
	private float nextStopTime;
    private bool isStartAnimation = false;
    private bool isIdelAnimation = false;   
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        if (!isStartAnimation)
            return;
        if (nextStopTime < Time.time)
        {
            if (!isIdelAnimation)
            {
                GetComponent<Animation>().CrossFade(AnimationNames[0]);
                isIdelAnimation = true;
            }
            else
            {

                // The integer Range excludes its upper bound, so it picks from index 1 to Count-1
                // and never the idle clip.
                GetComponent<Animation>().CrossFade(AnimationNames[Random.Range(1, AnimationNames.Count)]);
                isIdelAnimation = false;
                AudioSource s = GetComponent<AudioSource>();
                if (PlayerPrefs.GetInt("MusicActive", 1) == 1)
                {
                    s.PlayOneShot(AnimationSound[Random.Range(0, AnimationSound.Count)]);
                }
            }
            // With the defaults, the next switch comes between 0.5 and 1 second later.
            nextStopTime = Time.time + Random.Range(minInterval, interval);
        }
	}
    public void StartAnimation()
    {
        isIdelAnimation = true;
        isStartAnimation = true;
        GetComponent<Animation>().CrossFade(AnimationNames[0]);
        nextStopTime = Time.time + Random.Range(minInterval, interval);
    }
    public void PlayIdelAnimation()
    {
        // Leaves the idle clip playing and stops the switching.
        GetComponent<Animation>().CrossFade(AnimationNames[0]);
        isStartAnimation = false;

    }
    public void StopAnimation()
    {
        // Stops switching and the sound but leaves the current clip playing.
        isStartAnimation = false;
        AudioSource s = GetComponent<AudioSource>();
        s.Stop();

    }
}
