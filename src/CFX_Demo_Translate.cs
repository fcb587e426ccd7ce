/*
 * Start sets random Euler angles, each from 0 to 360 scaled by the matching rotation component.
 * Each frame the object then moves along local axis at speed.
 */
using UnityEngine;

public class CFX_Demo_Translate : MonoBehaviour {

	public Vector3 rotation = Vector3.forward;
	public Vector3 axis = Vector3.forward;
	Vector3 dir;
	public float speed=30f;
	public bool gravity;

	void Start(){
		dir = new Vector3(Random.Range(0f,360f),Random.Range(0f,360f),Random.Range(0f, 360f));
		dir.Scale(rotation);
		transform.localEulerAngles = dir;
	}

	void Update () {
		transform.Translate(axis*speed*Time.deltaTime, Space.Self);
	}
}
