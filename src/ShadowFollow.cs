/*
 * Each frame this object is placed shadowHeight above the object tagged Player, searching for that
 * tag again every time; Start tilts it once about X by m_initalRotX.
 */
using UnityEngine;

public class ShadowFollow : MonoBehaviour {
	private Transform m_playerTransform;
	public float shadowHeight = 10;
	public float m_initalRotX = 88;

	void Start ()
	{
		transform.rotation = Quaternion.Euler (m_initalRotX, 0, 0);
	}
	void findPlayer ()
	{
		GameObject tmp = GameObject.FindWithTag ("Player");
		
		if (tmp) {
			m_playerTransform = tmp.transform;
		}
	}
	void Update ()
	{
		findPlayer ();		
		if (m_playerTransform) {
			// When no Player is found, the object keeps its last position.
			transform.position = m_playerTransform.position + Vector3.up * shadowHeight;
		}
	}
}
