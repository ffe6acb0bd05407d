using UnityEngine;
using Library;

/// <summary>
/// Sets the shared material's color, so every renderer using that material changes, in the editor
/// too.
/// </summary>
[ExecuteInEditMode]
	public class TextureExtention : MonoBehaviour {

		public Color color;

		// Use this for initialization
		void Awake () {
			renderer.sharedMaterial.color = color;
		}
		
		// Update is called once per frame
		void Update () {
		
		}
	}
