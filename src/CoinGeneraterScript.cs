/*
 * Lays coins along the path through every object tagged "CoinSpanPoints", visiting them in name
 * order. Each leg gets coins spaced ConDistance apart, and the final point gets exactly one coin.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
public class CoinGeneraterScript : MonoBehaviour {
	public GameObject Coin;
	public float ConDistance = 3;
	public List<GameObject> CoinSpawnPoints = new List<GameObject>();
	// Use this for initialization
	void Start ()
	{
		StartCoroutine(SpawnCoins());
	}
	 IEnumerator SpawnCoins()
	{
		CoinSpawnPoints = GameObject.FindGameObjectsWithTag("CoinSpanPoints").ToList<GameObject>();
		// This is a string order, so "P10" sorts before "P2"; the names must sort in path order.
		CoinSpawnPoints = CoinSpawnPoints.OrderBy(m => m.name).ToList<GameObject>();
		for (int i = 0; i < CoinSpawnPoints.Count; i++)
		{
			if(i != CoinSpawnPoints.Count-1)
			{
				Vector3 Cp = CoinSpawnPoints[i].transform.position;
				Vector3 Np = CoinSpawnPoints[i+1].transform.position;
				// A temporary marker aimed at the next point steps forward ConDistance per coin.
				GameObject Spm = new GameObject();
				Spm.transform.position = Cp;
				Spm.transform.LookAt(Np);
				bool s = false;
				// ConDistance must be positive or this never ends. For example, points 10 apart
				// with ConDistance 3 give coins at 0, 3 and 6, after which the next leg starts at
				// 10.
				while(s == false)
				{
					Instantiate(Coin,Spm.transform.position,Quaternion.identity);
					Spm.transform.position += Spm.transform.forward * ConDistance;
					if(Vector3.Distance(Np,Spm.transform.position) < ConDistance)
					{
						s = true;
					}
					// Waiting about 0.01 seconds between coins spreads spawning over several
					// frames.
					yield return new WaitForSeconds(0.01f);
				}
			}
			else
			{
				Instantiate(Coin,CoinSpawnPoints[i].transform.position,Quaternion.identity);
			}
		}
	}
}
