using UnityEngine;

/// <summary>
/// Soldier with third-person animated movement, a first-person mode when idle, jumping and missile
/// fire.
/// </summary>
[RequireComponent (typeof (CapsuleCollider))]
[RequireComponent (typeof (Animator))]
[RequireComponent (typeof (Rigidbody))]
public class controlloEsterno : MonoBehaviour {
	/* Il rigidbody appare disabilitato nella object inspector,
	 * ma viene creato tramite @RequireComponent (typeof (Rigidbody)
	 */
	protected Animator anim;
	public float lookWeight;					// determina un controllo testa/schiena
	private AnimatorStateInfo currentBaseState;	// mantiene il base layer (Tree)dell'animator controller
	private AnimatorStateInfo layer2CurrentState; //level 2 layer State
	
	public Rigidbody rocketPrefab;				// mette in movimento il missile/prefab
	public Transform BarrelPosMiss; 			// per dare il via al missile
	public Transform BarrelRotazMiss;  			// per dare la direzione del missile 
	public GUITexture pulsX;
	
	public Transform Testa;
	
	// oggetti fucile missili
	protected GameObject armaTerzaPersona; 
	private float tempSuGiu;
	
	//capsule collider del bipede
	private CapsuleCollider collSoldato;  
	
	public Camera MainCamera;
	public Camera PrimaPersCamera;
	protected Vector3 posMainCamera;
	protected Vector3 posPrimaPersCamera;
	protected bool camera1Pers;
	
	public GameObject ArmaPrimaPersona;
	
	private bool collTerreno;
	private bool premutoSalto;
	
	protected float saliTesta=0; 
	private float testaStart;
	
	public float animSpeed = 1; 
	
	//fire delay
	public float countdown = 0.1f;
	private float countdownCamera = 1f;  
	
	static int idleState = Animator.StringToHash("Base Layer.DaFermo");
	
	void Start () {
		// ereditato dalla classe Animator (quando crei un animator di default viene aggiunto 
		// un clip component che contiene i valori per il blend),gestisce il blend del movimento
		anim = GetComponent<Animator>();
		
		//gestione del collider
		collSoldato = GetComponent<CapsuleCollider>();
		
		PrimaPersCamera.enabled = false;
		
		armaTerzaPersona = GameObject.Find("M4MB");
		testaStart = Testa.transform.rotation.z;
		
	}
	
	
	
	
	void Update () {
		if(Input.GetButtonDown("ButtonA"))
			premutoSalto = true;
		// il rigid body riceve una forza per saltare
		if(Input.GetButtonDown("ButtonA") && collTerreno)
		{
			gameObject.rigidbody.AddForce(Vector3.up * 350.0f);
			collTerreno =false;
		}
	}
	
	void FixedUpdate()
	{
		
		// Uses the state read in the previous step; on reaching idle the animator is turned off
		// and the soldier is moved by hand in first person; on leaving it both come back.
		if(currentBaseState.nameHash == idleState){
			camera1Pers = true;
			anim.enabled  = false;
			GestMov1Pers();
		} else {
			camera1Pers = false;
			anim.enabled  = true;
		}
		
		GestioneMovimento();
		
		
		currentBaseState = anim.GetCurrentAnimatorStateInfo(0);
		// The second layer state is read only when the controller has exactly three layers.
		if(anim.layerCount == 3){
			layer2CurrentState = anim.GetCurrentAnimatorStateInfo(1);
		}
		
		GestioneCamera(camera1Pers);
		//gestione missile
		if(Input.GetAxis("ShootPress") > 0.1f)
		{
			
			countdown -= Time.deltaTime;
			// While fire is held, one missile leaves every 0.1 seconds.
			if(countdown <= 0) //scatta appena arriva a zero
			{
				Vector3 missPosCopia = BarrelPosMiss.position ;
				Rigidbody missile;
				
				missile = Instantiate(rocketPrefab, missPosCopia , BarrelRotazMiss.rotation) as Rigidbody;
				missile.AddForce(BarrelPosMiss.forward * 2000);
				countdown = 0.1f;                  
			}
		} 
		
		GestioneFisicaAnimazioni();
		
		
		
	}
	/// <summary>
	/// Switches between the two cameras; the first-person camera takes over only after the main
	/// camera has eased toward it for one second.
	/// </summary>
	void GestioneCamera (bool isPrimaPersona){
		if(isPrimaPersona){
			
			ArmaPrimaPersona.SetActive(true);			// visualizza arma prima persona
			armaTerzaPersona.SetActive(false);
			
			//rende visuale a prima persona liscia
			MainCamera.transform.position
			= Vector3.Lerp(MainCamera.transform.position,
			               PrimaPersCamera.transform.position ,
			               4*Time.deltaTime
			               );
			
			MainCamera.transform.rotation
				= PrimaPersCamera.transform.rotation ;
			
			MainCamera.GetComponent<SmoothFollow>().enabled = false;
			
			countdownCamera -= Time.deltaTime;
			
			if(countdownCamera <= 0 ){	
				MainCamera.enabled=false;
				PrimaPersCamera.enabled= true;
				countdownCamera =0.0f;
			}
			
		} else {
			ArmaPrimaPersona.SetActive(false);
			armaTerzaPersona.SetActive(true);
			
			MainCamera.enabled=true;
			PrimaPersCamera.enabled= false;
			MainCamera.GetComponent<SmoothFollow>().enabled = true;
			
			countdownCamera = 1f;
		}  
	}
	
	void GestioneMovimento (){
		
		float GuardaDestSinist = Input.GetAxis("GuardaDestSinist");
		float speed = Input.GetAxis("Vertical");
		float turn = Input.GetAxis("Horizontal");
		
		
		//processo il movimento attraverso i 2 parametri del blend
		anim.SetFloat("Speed", speed);
		anim.SetFloat(  "Direction",GuardaDestSinist );
		
		anim.speed = animSpeed;  //controllo sulla velocità
		
		// The press is taken in Update and held for the next physics step.
		if(premutoSalto)
		{
			
			premutoSalto = false;
			anim.SetBool("Jump", true);
			
		} else {
			anim.SetBool("Jump", false);
		}
		
		//gestice la posizione della testa
		float VertGuardaSuGiu = Input.GetAxis("GuardaSuGiu");
		//   così sul 2o layer sto impostando il peso di 0.5(il 50%)
		anim.SetLayerWeight(1, 0.5f);
		
	}
	
	
	/// <summary>
	/// When the ground is more than 1.75 below the point one unit above the feet, the root is
	/// matched to the ground height between 35% and 50% of the clip.
	/// </summary>
	void GestioneFisicaAnimazioni ()
	{
		//--> lancia raggio partendo dalla posiz del personaggio puntando sotto
		Ray ray = new Ray(gameObject.transform.position + Vector3.up , -Vector3.up);
		RaycastHit hit;
		hit = new RaycastHit();
		if(Physics.Raycast (ray, out hit))
		{
			if(hit.distance > 1.75) // se la distanza del raycast é maggiore del valore imposto
			{
				anim.MatchTarget(hit.point, Quaternion.identity, AvatarTarget.Root, new MatchTargetWeightMask(new Vector3(0.0F, 1.0F, 0.0F), 0.0F), 0.35F, 0.50F);
			}
		}
		
		
	}
	
	void GestMov1Pers(){
		
		float GuardaSuGiu = Input.GetAxis("GuardaSuGiu");
		float GuardaDestSinist = Input.GetAxis("GuardaDestSinist");
		
		
		
		float turn = Input.GetAxis("Horizontal");
		float speed = Input.GetAxis("Vertical");
		
		if(speed>0.1f || speed < -0.1f)
			transform.Translate( Vector3.forward * (speed *10) * Time.deltaTime );
		if(turn>0.1f || turn < -0.1f)
			transform.Translate(Vector3.right * (turn*10) * Time.deltaTime);
		if(GuardaDestSinist>0.1f || GuardaDestSinist < -0.1f)
			transform.Rotate(Vector3.up, GuardaDestSinist *80* Time.deltaTime);
		
		// testa su giu
		
		if(GuardaSuGiu > 0.1f && saliTesta < 30){
			Testa.transform.Rotate(Vector3.forward, GuardaSuGiu *80* Time.deltaTime);
			saliTesta +=  GuardaSuGiu;
		}
		if(GuardaSuGiu < -0.1f && saliTesta>-35){
			
			Testa.transform.Rotate(Vector3.forward, GuardaSuGiu *80* Time.deltaTime);
			
			saliTesta +=  GuardaSuGiu;
		}
		
	}
	
	/// <summary>
	/// Jumping is allowed again only after touching the object named "Terrain".
	/// </summary>
	void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.name == "Terrain"){
			collTerreno =true;
		}
	}
	
	
}
