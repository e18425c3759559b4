using UnityEngine;

/// <summary>
/// Constructor, Start and Update are empty, so this component does nothing.
/// </summary>
public class MyFirstTouch : MonoBehaviour {
	
	public MyFirstTouch ()
	{
	}
	
	void Start ()
	{
	}

	void Update ()
	{
	}
	
}
