using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine stand-in and the game keep static state: one test at a time, each from an empty scene.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class SceneTest : IDisposable
{
	protected readonly List<string> states = new List<string> ();

	protected SceneTest ()
	{
		Engine.Clear ();
		GameManager.onEnterState += states.Add;
	}

	public void Dispose () { GameManager.onEnterState -= states.Add; }

	protected static string Label (GameObject label) { return label.GetComponent<UILabel> ().text; }

	protected static GameObject With<T> (string name, string tag = "Untagged") where T : Component
	{
		GameObject g = new GameObject (name) { tag = tag };
		g.AddComponent<T> ();
		return g;
	}
}
