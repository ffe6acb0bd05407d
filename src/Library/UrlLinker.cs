using UnityEngine;

namespace Library
{
	public class UrlLinker : MonoBehaviour {

		public string url;

		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
		
		}

		/// <summary>
		/// OnMouseDown only fires if the object has a Collider.
		/// </summary>
		void OnMouseDown() {
			Application.OpenURL (url);
		}
	}
}
