/*
 * Drives a soldier that switches between animator-driven third-person movement and direct
 * first-person movement, depending on whether the base animator layer was in the idle state on the
 * previous physics step. Update only latches input for jumping; FixedUpdate picks the mode, feeds
 * the animator, moves the camera, fires rockets and adjusts the root height. A rocket is requested
 * by the ShootPress axis or by an EasyTouch touch start. Jumping is re-armed by touching the
 * object named Terrain.
 */
using UnityEngine;

[RequireComponent(typeof(CapsuleCollider))]
[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(Animator))]
public class ContrSold : MonoBehaviour {
	
	protected Animator anim;
	/// <summary>
	/// Hash of the idle state; the base layer's state hash is compared against it to choose
	/// first-person mode.
	/// </summary>
	static int idleState = Animator.StringToHash("Base Layer.DaFermo");

	public float lookWeight;
	private  AnimatorStateInfo currentBaseState;
	private AnimatorStateInfo layer2CurrentState;

	public Rigidbody rocketPrefab;
	public Transform BarrelPosMiss;
	public Transform BarrelRotazMiss;
	public GUITexture pulsX;
	public Transform Testa;
	protected GameObject armaTerzaPersona;
	private float tempSuGiu;
	private CapsuleCollider collSoldato;
	public Camera MainCamera;
	public Camera PrimaPersCamera;
	protected Vector3 posMainCamera;
	protected Vector3 posPrimaPersCamera;
	protected bool camera1Pers;
	public GameObject ArmaPrimaPersona;
	private bool collTerreno;
	private bool premutoSalto;
	public float countdown = 0.1f;
	private float countdownCamera = 1f;
	public float animSpeed = 1f ;
	private bool sparaCell;
	protected float saliTesta;
	private float testaStart;

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();	
		collSoldato = GetComponent<CapsuleCollider>();
		PrimaPersCamera.enabled = false;
		armaTerzaPersona =  GameObject.Find("M4MB");
		testaStart = Testa.transform.rotation.z;

	
	}
	

	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetButtonDown("ButtonA"))
			premutoSalto = true;
		// The upward force is only allowed after a collision with Terrain set collTerreno;
		// clearing it blocks another jump in mid-air.
		if (Input.GetButtonDown("ButtonA") && collTerreno)
		{
			gameObject.rigidbody.AddForce(Vector3.up*350);
			collTerreno = false;
			
		}
	
	
	}
	
	

	
	
	
	void FixedUpdate ()
	{
		
		// currentBaseState is read at the end of the step, so the mode follows the animator one
		// physics step late.
		if(currentBaseState.nameHash == idleState)
		{
			camera1Pers = true;
			anim.enabled = false;
			GestMov1Pers();
		}
		else
		{
			camera1Pers = false;
			anim.enabled = true;
		}
		
		// Runs in both modes, so the animator parameters stay updated while it is disabled.
		GestioneMovimento();
		currentBaseState = anim.GetCurrentAnimatorStateInfo(0);
		if(anim.layerCount == 3)
			layer2CurrentState = anim.GetCurrentAnimatorStateInfo(1);
		
		
		GestioneCamera(camera1Pers);
		// While firing is requested, countdown drops by the step's delta. With the 0.1 reset
		// below, a held trigger fires about every 0.1 s. Releasing does not reset countdown, so
		// the next press continues from the remaining time.
		if(Input.GetAxis("ShootPress") > 0.1f || sparaCell )
		{
			
			countdown -= Time.deltaTime;
			if(countdown <= 0)
			{
				Rigidbody rocketInstance;
				Vector3 pos =  BarrelPosMiss.position;
				// Spawns at BarrelPosMiss's position with BarrelRotazMiss's rotation, but the
				// force follows BarrelPosMiss's forward axis.
				rocketInstance = Instantiate(rocketPrefab, pos, BarrelRotazMiss.rotation) as Rigidbody;
				
				rocketInstance.AddForce(BarrelPosMiss.forward*2000);
				// Clearing sparaCell here means one touch yields one rocket.
				countdown = 0.1f;
				sparaCell = false;

				Debug.Log("Premuto!");
			}
		}

		GestioneFisicaAnimazioni();
	}

	/// <summary>
	/// OnDisable and OnDestroy both unsubscribe, so an inactive soldier stops receiving touches.
	/// </summary>
	void OnEnable(){
		EasyTouch.On_TouchStart += On_TouchStart;
	}


	void OnDisable(){
		EasyTouch.On_TouchStart -= On_TouchStart;
	}
	
	void OnDestroy(){
		EasyTouch.On_TouchStart -= On_TouchStart;
	}


	public void On_TouchStart(Gesture gesture){
		sparaCell = true;
		
	}
	



	
	/// <summary>
	/// In first person, the main camera is eased toward the first-person camera at 4 × delta per
	/// step and copies its rotation. After about 1 s the view switches cameras. Leaving first
	/// person restores everything at once and re-arms the delay.
	/// </summary>
	void GestioneCamera(bool isPrimaPersona )
	{
		if(isPrimaPersona)
		{
			ArmaPrimaPersona.SetActive(true);
			armaTerzaPersona.SetActive ( false);
			MainCamera.transform.position = Vector3.Lerp(MainCamera.transform.position,PrimaPersCamera.transform.position,4*Time.deltaTime);
			MainCamera.transform.rotation = PrimaPersCamera.transform.rotation;
			MainCamera.GetComponent<SmoothFollow>().enabled = false;
			
			countdownCamera -= Time.deltaTime;
			if(countdownCamera <= 0)
			{
				MainCamera.enabled = false;
				PrimaPersCamera.enabled = true;
				countdownCamera = 0;
			}
		}
		else
		{
			ArmaPrimaPersona.SetActive(false);
			armaTerzaPersona.SetActive(true);
			MainCamera.enabled = true;
			PrimaPersCamera.enabled = false;
			MainCamera.GetComponent<SmoothFollow>().enabled = true;
			countdownCamera = 1f;
		}
	}

	void GestioneMovimento()
	{
		float h = Input.GetAxis("GuardaDestSinist");
		float v = Input.GetAxis("Vertical");
		float motH =  Input.GetAxis("Horizontal");

		
		// Turning comes from the look axis GuardaDestSinist, not from Horizontal.
		anim.SetFloat("Speed",v);
		anim.SetFloat("Direction",h);

		anim.speed = animSpeed;

		// The press is taken in Update and held for the next physics step.
		if (premutoSalto) 
		{
			premutoSalto = false;
			anim.SetBool("Jump", true);
		}else{
			anim.SetBool("Jump", false);
		}

		float suGiu = Input.GetAxis("GuardaSuGiu");
		anim.SetLayerWeight(1, 0.5f);
	}

	void GestioneFisicaAnimazioni()
	{
		// The ray starts one unit above the root. A hit more than 1.75 away (0.75 below the root)
		// pulls only the root's height to the ground between 35% and 50% of the animation.
		Ray ray = new Ray(transform.position + Vector3.up, -Vector3.up);
		RaycastHit hit = new RaycastHit();
		
		if(Physics.Raycast(ray, out hit))
		{
			if(hit.distance > 1.75)
			{
				anim.MatchTarget(hit.point,Quaternion.identity,AvatarTarget.Root,
				                 new MatchTargetWeightMask (new Vector3 (0, 1, 0), 0), 0.35f,0.5f);
				
			} 	
			
		}
		
	}

	
	void GestMov1Pers()
	{
		float suGiu = Input.GetAxis("GuardaSuGiu");
		float sxDx = Input.GetAxis("GuardaDestSinist");
		float motH =  Input.GetAxis("Horizontal");
		float motV =  Input.GetAxis("Vertical");
		// Axis values within ±0.1 are ignored. Movement is 10 units/s and turning is 80°/s.
		if(motV > 0.1f || motV < -0.1f)
			transform.Translate(Vector3.forward*motV*10*Time.deltaTime);
		if(motH > 0.1f ||  motH < -0.1f)
			transform.Translate(Vector3.right*motH*10*Time.deltaTime);	
		if(sxDx >0.1f || sxDx <-0.1f)
			transform.Rotate(Vector3.up,sxDx*80*Time.deltaTime);
		// saliTesta sums raw axis values, not degrees. The limit is checked before each step, so
		// one step can overshoot it.
		if(suGiu >0.1f && saliTesta<30)
		{	Testa.transform.Rotate (Vector3.forward,suGiu*80*Time.deltaTime);
			saliTesta += suGiu;
		}
		if(suGiu < -0.1f && saliTesta > -35)
		{	
			Testa.transform.Rotate (Vector3.forward,suGiu*80*Time.deltaTime);
			saliTesta += suGiu;
		}
		
	}

	void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.name == "Terrain")
		{
			collTerreno = true;
		}
	}

}
