using UnityEngine;

namespace Library
{
	public class ParticleDestroyer : MonoBehaviour {
		
		// Use this for initialization
		protected virtual void Start () {
		
		}
		
		// Update is called once per frame
		protected virtual void Update () {
			// Destroys the whole GameObject once the particle system has no live particles.
			if( particleSystem.IsAlive() ==  false) {
				Destroy (gameObject);
			}
		}
	}
}
