/*
 * Holds an inspector list of ChangeMatrial entries and exposes the last started instance through a
 * static field.
 */
using UnityEngine;
using System.Collections.Generic;

public class MatrialChanger : MonoBehaviour {
    public static MatrialChanger Instance;
	public List<ChangeMatrial> Matriles = new List<ChangeMatrial>();
	void Start () 
	{
	   Instance = this;
	}
	
}
