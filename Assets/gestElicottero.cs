/*
 * Spins elica at 500 degrees a second while the helicopter drifts toward a point 30 units above
 * where it started.
 */
using UnityEngine;

public class gestElicottero : MonoBehaviour {
	
	public GameObject elica; 
	
	Vector3 v3;
	// Use this for initialization
	void Start () {
	
	// This target is taken before the random shift, so the drift also pulls x back toward the
	// start.
	v3 = new Vector3(transform.position.x, transform.position.y + 30 , transform.position.z);
		
	float randomPosition = Random.Range(-4f, 4f);	
		
		transform.position = new Vector3(transform.position.x + randomPosition, transform.position.y, transform.position.z);
	}
	
	// Update is called once per frame
	void Update () {
		
		elica.transform.Rotate(0,500 * Time.deltaTime,0);
		
		transform.position = Vector3.Lerp(transform.position, v3, 0.01f* Time.deltaTime);
	}
}
