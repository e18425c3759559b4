/*
 * Sets this renderer's main texture from tutaSwat, indexed by the saved "coloreTuta" preference.
 */
using UnityEngine;

public class ColoreTuta : MonoBehaviour {
	public Texture[] tutaSwat = new Texture[3];
	// Use this for initialization
	void Start () {
		int val =PlayerPrefs.GetInt("coloreTuta");
		renderer.material.mainTexture = tutaSwat[val];
	}

}
