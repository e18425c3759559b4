using UnityEngine;


/// <summary>
/// Component with no behaviour; both Unity callbacks are left empty.
/// </summary>
public class GestMusica : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
