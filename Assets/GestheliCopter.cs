using UnityEngine;


/// <summary>
/// Start and FixedUpdate are empty, so this component adds no behaviour.
/// </summary>
public class GestheliCopter : MonoBehaviour {

	
	void Start () 
	{

	}


	void FixedUpdate () 
	{
		
	}
}
