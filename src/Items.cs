/*
 * Pickup that acts when an object tagged "Player" enters its trigger: if music is on it plays its
 * clip through BallScript, applies its effect by type, then destroys itself. Coins report Points
 * through EventDelegate, and jewels add to the jewel count and take two strokes off.
 */
using UnityEngine;



public class Items : MonoBehaviour {
	public enumItemType itmeType;
	public AudioClip Clip;
	public int Points = 1;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other) {
		if(other.tag == "Player")
		{ 
			if(PlayerPrefs.GetInt("MusicActive",1)==1 && Clip != null)
			{
				BallScript.instance.PlaySoundClip(Clip);	
			}
			switch(itmeType)
			{
			case enumItemType.Coin: 
				EventDelegate.ItemCollected(Points);
				break;
			case enumItemType.jewel:
				GameScript.Instance.CollectedJewel++;
				GameScript.Instance.currentNumberOfStrokes-= 2;
				// Clamped, so 1 stroke minus 2 ends at 0, not -1.
				if(GameScript.Instance.currentNumberOfStrokes < 0)
				{
					GameScript.Instance.currentNumberOfStrokes = 0;
				}
				break;
			}
			
			Destroy(gameObject);
		}
		
	}
}
