/*
 * Enables the particle renderer only while the system holds a live particle, starting hidden and
 * rechecking in each LateUpdate.
 */
using UnityEngine;

public class TestFix : MonoBehaviour {

	ParticleSystem.Particle[] particleBuffer = new ParticleSystem.Particle[1];
	
	void Awake() {
		GetComponent<ParticleSystemRenderer>().enabled = false;
	}
	
	void LateUpdate() {
		GetComponent<ParticleSystemRenderer>().enabled = GetComponent<ParticleSystem>().GetParticles(particleBuffer) > 0;
	}

}
