using UnityEngine;

public class gestFucile : MonoBehaviour {
	
	public GameObject inizRotFucile;
	
	public Transform pallaDaMirino; 
	public Transform mirino;      //deve essere sulla fine del fucile e la pos del fuoco
	// Use this for initialization
	void Start () {

	}
	
	private float tempoVibra= 0.2f;
	// Update is called once per frame
	void Update () {
		
		//guarda sempre la parte finale del mirino verso la pallina
		mirino.transform.LookAt(pallaDaMirino);
		// While firing, the rifle tilts a little each frame, then snaps back about every 0.1
		// seconds, giving recoil.
		if(Input.GetAxis("ShootPress") > 0.1f)
		{	
			tempoVibra -= Time.deltaTime; 
			if(tempoVibra >0){ 
			transform.Rotate(-0.3f, 0, 0 );
			} else {
			transform.rotation = inizRotFucile.transform.rotation;
			tempoVibra = 0.1f;
			}
		} else {
		transform.rotation = inizRotFucile.transform.rotation;
			
		}
	}
}
