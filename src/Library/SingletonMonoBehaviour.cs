/*
 * Gives a MonoBehaviour type one instance that can be reached from anywhere. Instance caches the
 * first object of that type found in the scene and logs an error if there is none. Awake destroys
 * any other component of the type.
 */
using UnityEngine;

namespace Library
{
	public class SingletonMonoBehaviour<T> : MonoBehaviour where T:MonoBehaviour {

		private static T instance;
		public static T Instance {
			get {
				if(instance == null) {

					instance = (T)FindObjectOfType(typeof(T));

					if(instance == null) {
						Debug.LogError(typeof(T) + "is nothing");
					}
				}

				return instance;
			}
		}

		protected void Awake() {
			CheckInstance();
		}

		protected bool CheckInstance() {
			if( this == Instance) {
				return true;
			}
			Destroy(this);
			return false;
		}

		

		

	}
}
