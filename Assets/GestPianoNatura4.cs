/*
 * After an object named "swat" collides, the trunk slides backward at 12 units per second and its
 * inner part spins 500 degrees per second. Nothing clears the flag.
 */
using UnityEngine;




public class GestPianoNatura4 : MonoBehaviour {


	public Transform troncoAlbero;
	public Transform troncoAlberoInterno;

	bool parteTronco;


	// Use this for initialization
	void Start () {
	
	}
	
	
	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.name == "swat")
		{
			parteTronco = true;
			
		} 
		
		
	}
	
	
	
	

	void Update () {

		
		if (parteTronco == true)
		{	
			troncoAlbero.Translate(-Vector3.forward * 12.0f * Time.deltaTime);
			troncoAlberoInterno.Rotate(0.0f,500.0f * Time.deltaTime,0.0f);
		
			
		}
		
	
	}
}
