using UnityEngine;
using Library;

public class TextureChanger : MonoBehaviour {

	public Texture[] Textures;

	//オブジェクトのテクスチャ変更
	public void ChangeTexture( int no ) {
		// renderer.material makes a per-object copy. no must index Textures.
		renderer.material.mainTexture = Textures[ no ];
	}





	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
