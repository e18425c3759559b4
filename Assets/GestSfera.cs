/*
 * Each frame, sets global physics gravity to the device accelerometer reading, so every rigidbody
 * falls along the device tilt.
 */
using UnityEngine;


public class GestSfera : MonoBehaviour {
	
	
	
	void Start () 
	{

	}


	void Update () 
	{
	
		
		float x, y, z;
		
		x = Input.acceleration.x;

		y = Input.acceleration.y;

		z = Input.acceleration.z;

		Physics.gravity = new Vector3(x,y,z);
	}

}
