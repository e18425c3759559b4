//usato per testo quando prendiamo monete

using UnityEngine;

public class gestScritta3D : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		// The multiplier notice removes itself after 7 seconds.
		Destroy(this.gameObject, 7);

	}
	
	// Update is called once per frame
	void Update () {
	
	
	}
}
