using UnityEngine;


public class GestProiettile : MonoBehaviour {

	public CapsuleCollider collisore;
	public float countdown = 0.1f;


	void Start() {
	}

	


	/// <summary>
	/// Every frame, schedules this object's destruction 2.5 seconds later.
	/// </summary>
	void Update () 
	{
		Destroy(gameObject, 2.5f);
		

		
	}





	

}
