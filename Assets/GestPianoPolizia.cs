using UnityEngine;



/// <summary>
/// Places the police car at a random spot and, once "swat" collides, drives it forward at 35 units
/// per second every frame.
/// </summary>
public class GestPianoPolizia : MonoBehaviour {
	public GameObject autoPolizia;
	
	bool parteAuto;
	
	
	
	
	
	
	
	
	void Awake()
	{
	
		
		// The car shifts left by 0 to 4.73 units before any Start runs.
		float posAuto = Random.Range(0.0f, 4.73f);


		autoPolizia.transform.position = new Vector3(autoPolizia.transform.position.x - posAuto, autoPolizia.transform.position.y, autoPolizia.transform.position.z);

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
			autoPolizia.transform.Translate(Vector3.forward * 35.0f * Time.deltaTime);
		
			
		}
	}
}
