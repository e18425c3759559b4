/*
 * Raises pupazzoDiNeve at one unit per second until its y reaches 2.344367. After a collision with
 * an object named "swat", it keeps facing swat and fires up to five pallaDiNeve clones from
 * Mirino, one per second.
 */
using UnityEngine;

public class PupazzoNeve : MonoBehaviour {
	
	public Transform swat;
	public Transform Mirino;
	private bool spara = false;
	private int colpi=5;
	private float tempo= 1.0f;
    public Transform pupazzoDiNeve;
	
    public Rigidbody pallaDiNeve;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		Rigidbody clone;
		
		Vector3 posPupazzo = pupazzoDiNeve.transform.position;
        if( posPupazzo.y < 2.344367)
			pupazzoDiNeve.transform.position= new Vector3(pupazzoDiNeve.transform.position.x,pupazzoDiNeve.transform.position.y+ Time.deltaTime,pupazzoDiNeve.transform.position.z);
		if(spara)
		{		
			    pupazzoDiNeve.transform.LookAt(swat);
			// tempo starts at 1.0, so the first shot comes about a second after the collision. The
			// forces use this object's own axes, not Mirino's.
			if(tempo < 0 && colpi >0)
			{
			 clone = Instantiate(pallaDiNeve, Mirino.position, Mirino.rotation) as Rigidbody;
				clone.AddForce(transform.up * 250);
				clone.AddForce(transform.forward * 500);
					tempo = 1.0f;
					colpi --;
			}
			tempo -= Time.deltaTime;
				
		}
		
		
	}
	
	void OnCollisionEnter(Collision collision) {
		if(collision.gameObject.name == "swat" ){
		 swat  = collision.gameObject.transform;
          spara= true;
		}
	}
}
