/*
 * Every time the object is enabled, a polling coroutine starts. IsAlive(true) also counts child
 * particle systems, and OnlyDeactivate keeps the object so it can be enabled and polled again.
 */
using UnityEngine;
using System.Collections;

//Deactivate or destroy after all the particles are dead

[RequireComponent(typeof(ParticleSystem))] 
public class CFX_AutoDestructShuriken : MonoBehaviour 
{
	public bool OnlyDeactivate;
	
	void OnEnable()
	{
		StartCoroutine("CheckIfAlive");
	}
	
	IEnumerator CheckIfAlive ()
	{
		ParticleSystem ps = GetComponent<ParticleSystem>();

		while(ps!=null)
		{
			yield return new WaitForSeconds(0.5f);
			if(!ps.IsAlive(true))
			{
				if(OnlyDeactivate)
				{
					this.gameObject.SetActive(false);
				}
				else
					GameObject.Destroy(gameObject);
				
				break;
			}
		}
	}
}
