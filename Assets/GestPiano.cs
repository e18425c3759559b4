using UnityEngine;


public class GestPiano : MonoBehaviour {

	
	bool cancella;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		if(cancella == true)
		{	
			
			// Destroys the parent, so the whole section goes, not only this trigger.
			Destroy(transform.parent.gameObject);
			cancella = false;
		}
	
	}
	
	void OnTriggerEnter(Collider trigCollision)
	{
		// Only a collider named "swat" marks the section for removal.
		if (trigCollision.transform.name == "swat")
		{
			cancella = true;
		} 
		
		
	}
}
