/*
 * Each segment starts with its left laser moved right and its right laser moved left by random
 * amounts. A collision from an object named "swat" starts both fire particle systems.
 */
using UnityEngine;



public class GestPianoLaser : MonoBehaviour  {


	public Transform laserSX;
	public Transform laserDX;
	public  ParticleSystem fuocoTorr2;
	public  ParticleSystem fuocoTorr1;
	

	
	// Use this for initialization
	void Start () {
		

		// Each offset falls between 0 and 3 units, so the gap between the lasers shrinks by 0 to 6
		// units.
		float posPiano = Random.Range(0.0f, 3.0f);
		float posPiano2 = Random.Range(-3.0f, 0.0f);
		
		
		laserSX.position = new Vector3(laserSX.position.x + posPiano, laserSX.position.y, laserSX.position.z);
		laserDX.position = new Vector3(laserDX.position.x + posPiano2, laserDX.position.y, laserDX.position.z);
	
	}
	
	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.name == "swat")
			{
				fuocoTorr2.Play();
				fuocoTorr1.Play();

			} 
		
		
	}

}
