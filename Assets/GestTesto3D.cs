using UnityEngine;


/// <summary>
/// Start and Update are empty, so this component adds no behaviour.
/// </summary>
public class GestTesto3D : MonoBehaviour {

	
	void Start () 
	{
	

	}


	void Update () 
	{

		
		
	}
}
