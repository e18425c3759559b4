using UnityEngine;


/// <summary>
/// Starts both tree fire particle systems when an object named "swat" collides with this object.
/// Start and Update do nothing.
/// </summary>
public class GestioneFuoco : MonoBehaviour {

	
	
	
	public ParticleSystem fuocoAlberi2;
	public ParticleSystem fuocoAlberi1;
	
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.name == "swat")
		{
			fuocoAlberi1.Play();
			fuocoAlberi2.Play();
		} 
		
		
	}

}
