using UnityEngine;


/// <summary>
/// Places the snow car at a random spot and, after an object named "swat" collides, drives it
/// forward for good.
/// </summary>
public class GestPianoNeve : MonoBehaviour {


	public GameObject autoNeve;
	
	bool parteAuto;
	
	
	
	
	
	
	
	
	void Awake()
	{
	
		
		// Runs in Awake, so the car is already moved left by 0 to 1.3 units before any Start.
		float posAuto = Random.Range(0.0f, 1.3f);
		autoNeve.transform.position = new Vector3(autoNeve.transform.position.x - posAuto, autoNeve.transform.position.y, autoNeve.transform.position.z);

	}
	
	
	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.name == "swat")
		{
			parteAuto = true;
			
		} 
		
		
	}

	// Update is called once per frame
	void Update () 
	{

	
		if (parteAuto == true)
		{	
			// The move is along the car's own forward axis at 35 units per second.
			autoNeve.transform.Translate(Vector3.forward * 35.0f * Time.deltaTime);
		
			
		}
	}
}
