/*
 * A component whose only member is an empty Awake.
 */
using UnityEngine;

namespace Library
{
	public class SheneManager : MonoBehaviour {

		public void Awake() {
				
		}
	}
}
