using UnityEngine;

public class restartLevel : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		
		// Loads scene 1 as soon as this scene starts.
		Application.LoadLevel(1);
		
	}

	// Update is called once per frame
	void Update () {
	
	}
}
