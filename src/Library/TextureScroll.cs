using UnityEngine;

namespace Library
{
	public class TextureScroll : MonoBehaviour {
		public Vector2 speed;
		
		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
			// % 1 keeps the offset inside one texture repeat, -1 to 1, so the scroll loops
			// seamlessly.
			float x = Time.time *speed.x % 1;
			float y = Time.time *speed.y % 1;
			
			Vector2 anmOffset = new Vector2(x, y);
			
			renderer.material.mainTextureOffset = anmOffset;
		}
	}
}
