using UnityEngine;

/// <summary>
/// Removes the ball one second after its first collision.
/// </summary>
public class distruggiPalla : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter(Collision collision)
	{
		Destroy(this.gameObject,1);
	}
}
