using UnityEngine;

/// <summary>
/// Empty component.
/// </summary>
public class gestGettone : MonoBehaviour {

	public gestGettone(){}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
