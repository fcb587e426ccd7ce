/*
 * Sets isInObstical on a BallScript while it is inside this trigger, and clears it on exit.
 */
using UnityEngine;
public class MillTriger : MonoBehaviour {
	
	
	
	void OnTriggerEnter(Collider other)
	{
		if(other.GetComponent<BallScript>())
		{
			other.GetComponent<BallScript>().isInObstical = true;
		}
	}
	
	/// <summary>
	/// Sets the flag again on each physics step, so it holds while the ball stays inside.
	/// </summary>
	void OnTriggerStay(Collider other)
	{
		
		if(other.GetComponent<BallScript>())
		{
			other.GetComponent<BallScript>().isInObstical = true;
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		if(other.GetComponent<BallScript>())
		{
			other.GetComponent<BallScript>().isInObstical = false;
		}
	}
}
