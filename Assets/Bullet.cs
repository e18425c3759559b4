using UnityEngine;

public class Bullet : MonoBehaviour {
	private float  startTime;
	// Use this for initialization
	void Start () {
		startTime = Time.realtimeSinceStartup;
	}
	
	// Update is called once per frame
	void Update () {
		// Uses real time, so timeScale has no effect; it travels about 1.6 units before removal.
		if (Time.realtimeSinceStartup - startTime < 2.0f) {
			transform.Translate (new Vector3 (0, 0, 1) * 0.8f * Time.deltaTime);
		} else {
		
			Destroy(gameObject); 
		}
	}
}
