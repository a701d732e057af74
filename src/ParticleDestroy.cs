/*
 * Destroys its GameObject once the attached ParticleSystem has stopped playing.
 */
using System;
using UnityEngine;

[Serializable]
public class ParticleDestroy : MonoBehaviour
{
	
	public virtual void Update()
	{
		if (!(GetComponent<ParticleSystem>().isPlaying))
		{
			Destroy(gameObject);
		}
	}
	
}
