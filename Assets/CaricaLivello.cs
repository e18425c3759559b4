using UnityEngine;

public class CaricaLivello : MonoBehaviour {
    // Use this for initialization
	void Start () {
		// Loads scene build index 2 on start; build order decides which scene.
		Application.LoadLevel (2);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	

}
