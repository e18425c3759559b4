/*
 * Sets up a one-time ambush. Start shifts both firing points and elicottero randomly along x and
 * hides the first rocket. When an object named "swat" collides, the rockets are activated and
 * pushed, and alzaElic then lets Update drift elicottero upward while suonoElica fades.
 */
using UnityEngine;

public class PianoMissileScript : MonoBehaviour {

public GameObject elica;

/// <summary>
/// Target for the rise, 30 units above elicottero. It is captured in Start before the random x
/// shift, so the Lerp also pulls x back to the unshifted value.
/// </summary>
private Vector3 v3Elicotter;


    public GameObject elicottero;

    public Rigidbody rocketPrefab;
	
 	// barrelEnd is the parent of the barrel end transform object
    public Transform barrelEnd;
    public Rigidbody rocketPrefab2;
	
    public Transform barrelEnd2;

	
	public AudioSource suonoElica;
    protected Vector3 posMissileNuovo;
    protected Vector3 posMissileNuovo2;
	
	protected Quaternion rotMissileNuovo;
	private float xCorretta;
	private float xCorretta2;
	
	private bool parteMissile = false;
	private bool alzaElic = false;
	private AudioSource allarmeMissile;
	/// <summary>
	/// The integer Random.Range excludes its upper bound, so this is 0 to 4. Only a 4 passes the
	/// check in OnCollisionEnter that launches rocketPrefab2.
	/// </summary>
	private int numMissiliDaLanciare;
	
	void Start () {
		numMissiliDaLanciare = Random.Range(0,5);
		allarmeMissile = GetComponent<AudioSource>();

		posMissileNuovo = barrelEnd.position;
		posMissileNuovo2 = barrelEnd2.position;
		rotMissileNuovo= barrelEnd.rotation;
		// The float Range includes both ends, so barrelEnd moves right by 0 to 2.8 units and
		// barrelEnd2 moves left by 0 to 4.
		xCorretta = Random.Range(0.0F, 2.8F);
		xCorretta = (barrelEnd.position.x + xCorretta);
		xCorretta2 = Random.Range(-4.0F, 0.0F);
		xCorretta2 = (barrelEnd2.position.x + xCorretta2);
		barrelEnd.position = new Vector3(xCorretta, barrelEnd.position.y, barrelEnd.position.z);
		barrelEnd2.position = new Vector3(xCorretta2, barrelEnd2.position.y, barrelEnd2.position.z);
		rocketPrefab.active = false;
		if(numMissiliDaLanciare>=3)
			rocketPrefab2.active = false;
		
		v3Elicotter = new Vector3(elicottero.transform.position.x,elicottero.transform.position.y+30,elicottero.transform.position.z);
		float random = Random.Range(-4.0F, 4.0F);
		elicottero.transform.position = new Vector3(elicottero.transform.position.x+random, elicottero.transform.position.y, elicottero.transform.position.z);
	}
	
	// Update is called once per frame
	void Update () {
		// rotate the prop
        elica.transform.Rotate(0, 500 * Time.deltaTime, 0);
		if(alzaElic){
		// Lerp covers 0.1*deltaTime of the remaining gap each frame, about 0.0017 at 60 fps, so
		// the approach keeps slowing and never exactly arrives.
		elicottero.transform.position = Vector3.Lerp(elicottero.transform.position,v3Elicotter,0.1f*Time.deltaTime);
		suonoElica.volume = suonoElica.volume - Time.deltaTime *0.1F;
		}
	}
	
	void OnCollisionEnter(Collision collision) {
		if(collision.gameObject.name == "swat" ){
		// Nothing stops repeats: each new collision with swat replays the alarm and adds another
		// 2500 force.
		allarmeMissile.Play();
		rocketPrefab.active = true;
		rocketPrefab.AddForce(barrelEnd.right * 2500);
		if(numMissiliDaLanciare>3)
		{
		rocketPrefab2.active = true;
		rocketPrefab2.AddForce(barrelEnd.right * 2500);
		}
		alzaElic = true;
		
		}
         
	}
}
