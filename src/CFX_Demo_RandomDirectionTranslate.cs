/*
 * Moves the object each frame along a direction fixed at Start, at speed units per second,
 * optionally also drifting by Physics.gravity.
 */
using UnityEngine;

public class CFX_Demo_RandomDirectionTranslate : MonoBehaviour {

	public Vector3 baseDir = Vector3.zero;
	public Vector3 axis = Vector3.forward;
	Vector3 dir;
	public float speed=30f;
	public bool gravity;

	void Start(){
		// All three components are non-negative before normalizing. Scale then zeroes any axis
		// where axis is 0, and baseDir offsets the result.
		dir = new Vector3(Random.Range(0f,360f),Random.Range(0f,360f),Random.Range(0f, 360f)).normalized;
		dir.Scale(axis);
		dir += baseDir;
	}

	void Update () {
		transform.Translate(dir*speed*Time.deltaTime);
		if(gravity){
			transform.Translate(Physics.gravity*Time.deltaTime);
		}
	}
}
