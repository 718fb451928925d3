/*
 * Keeps reusable particle objects per name. playParticle looks up the name's pool, moves the first
 * idle object to the requested position and replays it; when none is idle or the name is new, it
 * instantiates the backup particle into the pool. The object survives scene loads, and
 * Level_Manager.Awake clears the dictionary at each level start.
 */
using UnityEngine;
using System.Collections.Generic;

public class Particle_Manager : MonoBehaviour
{

	public ParticleSystem particleSkull;
	public ParticleSystem particleVacuumEnter;

	/// <summary>
	/// Pools keyed by particle name; lists only grow, until the dictionary is cleared.
	/// </summary>
	public Dictionary<string, List<GameObject>> metaParticleDictionary = new Dictionary<string, List<GameObject>>();

	static Particle_Manager instance;
	static public Particle_Manager Instance()
	{
		if (instance !=null) return (instance);
		
		instance = FindObjectOfType(typeof(Particle_Manager)) as Particle_Manager;
		return instance;
	}
	
	void Awake()
	{
		instance = this;
		DontDestroyOnLoad(transform.gameObject);

	}

	public void playParticle(string particleName, Vector3 particlePosition, ParticleSystem backupParticle)
	{
		if(metaParticleDictionary.ContainsKey(particleName))
		{
			foreach(GameObject  p in metaParticleDictionary[particleName])
			{
				// Only stopped objects are reused, so a new object is added only when every pooled
				// one is still playing.
				if(!p.particleSystem.isPlaying)
				{
					p.particleSystem.Stop();
					p.transform.position = particlePosition;
					p.SetActive(true);
					p.particleSystem.Play();
					return;
				}
			}
			metaParticleDictionary[particleName].Add((GameObject)Instantiate(backupParticle.gameObject, particlePosition, Quaternion.identity)); 
		}
		else
		{
			metaParticleDictionary.Add(particleName, new List<GameObject>());
			metaParticleDictionary[particleName].Add((GameObject)Instantiate(backupParticle.gameObject, particlePosition, Quaternion.identity));
		}
	}

	public bool isParticle(string particleName)
	{
		if(metaParticleDictionary.ContainsKey(particleName))
		{
			return true;
		}
		return false;
	}
	
}
