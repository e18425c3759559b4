/*
 * Drives an endless-runner character. Update reads the keyboard, the accelerometer and flags set
 * by the EasyTouch/EasyButton handlers, then drives Animator parameters, moves the transform
 * forward and adds to the score and coins. FixedUpdate refreshes currentBaseState, which Update
 * uses to gate steering and footsteps, and adjusts the capsule collider for slide and jump.
 * Collisions and triggers set eMorto/eCaduto; Update then plays the death sound, counts dieT down
 * and reloads scene 0, handing coins and a beaten record to GestPunti. A turbo power-up, bought
 * with coins or started by resuscita, runs gestPowerUp until durataPower drops below zero.
 */
using UnityEngine;

public class SwatControl : MonoBehaviour
{
	
	protected Animator anim;
	private bool startRun = false;
	
	/// <summary>
	/// Target colour gestPowerUp lerps the light toward during the boost phase; the components
	/// above 1 are passed to Color as given.
	/// </summary>
	Color colCorri = new Color (1.35f, 1.18f, 1.51f); 
	
	
	private bool scivola;
	private bool salta;
	private bool eMorto;
	private bool eCaduto;
	
	/// <summary>
	/// These hashes are compared with AnimatorStateInfo.nameHash, so each string must match a state
	/// path in the controller exactly, layer prefix included.
	/// </summary>
	static int scivolando = Animator.StringToHash("Base Layer.SlideDown");
	static int salto = Animator.StringToHash ("Base Layer.RunJump_ToLeft_2");
	static int rialzaAnim = Animator.StringToHash ("Base Layer.siRialza");
	
	static int corriNormale = Animator.StringToHash ("Base Layer.Blend Tree");
	
	static int eMortoAnimStatus = Animator.StringToHash ("Base Layer.morto 0");
	
	
	
	
	/// <summary>
	/// Refreshed only in FixedUpdate, so Update checks the state from the latest physics step.
	/// </summary>
	private AnimatorStateInfo currentBaseState;
	
	// serve per modificare il collider
	private CapsuleCollider capsColl;
	
	public GUIText puntiTxt;
	public GUIText allarmeTXT;
	protected int punti;
	private int puntiRecord;
	
	private float direzAccell;
	private float direzione;
	
	
	/// <summary>
	/// Forward speed in units per second; it ramps up from 6 while running and is reset to 8 when a
	/// power-up ends.
	/// </summary>
	private float velocita = 6;
	
	
	
	public GUIText CoinsTXT;
	
	
	/// <summary>
	/// Seconds between death and automatic restart; resuscita sets it back to 8.
	/// </summary>
	private float dieT = 8;
	
	
	/// <summary>
	/// Screen size is read once in Start, so the GUI offsets do not follow later
	/// resolution changes.
	/// </summary>
	private int altezza;
	private int lunghezza;
	
	public CapsuleCollider myCollider;

	public Shader shaderNormale;
	public Shader shaderInvisibile;
	
	public Renderer renderSwat;
	
	//pulsanti per cellulare
	public EasyButton btnTurboOnOff;
	public EasyButton btnResuscitaOnOff;
	public EasyButton btnRestart;
	
	/// <summary>
	/// Lets the death sound start once per death; resuscita re-arms it.
	/// </summary>
	private bool soloLaPrima = true;
	
	public Camera mainCamera;
	
	public Transform nuvole;
	
	public AudioClip suonoCaduto;   
	
	private Material textNormale;
	public Material textInvisibile;
	
	private bool faded;
	
	public Light luce;
	
	GestPunti gp = new GestPunti();
	
	private bool premutoBtnRestart;
	
	//bool per gestione power up visibilità o velocità
	private bool turbo;
	
	/// <summary>
	/// Remaining turbo time: 3 from the button, 2.5 from resuscita. Above 2 is the boost phase and
	/// from 2 to 0 the wind-down; below zero Update resets it to exactly 0, which
	/// gestioneColliderAnim checks before restoring gravity.
	/// </summary>
	private float durataPower = 0;
	
	private bool corsaNormale = true;
	
	
	//particelle collisione missile
	public ParticleSystem partEsplMissile;
	public AudioSource suonoEsplosione;
	
	
	//risorse audio
	public AudioSource soundCoin;
	public AudioSource passi;
	public AudioSource slide;
	public AudioSource jump;
	public AudioSource die;
	
	
	//oggetto testo per mostrare punti extra coin
	public TextMesh testo3D_onWay;
	//flag per moltiplicatore coins;
	private int incrValCoins;
	/// <summary>
	/// Multiplier at the previous coin, so the floating text spawns only when the multiplier rises.
	/// </summary>
	private int incrValCoinsPrecedente;
	
	private bool turboButton;
	
	private bool Boolresuscita;
	
	void Start()
	{
		altezza = Screen.height;
		lunghezza = Screen.width;
		textNormale = renderSwat.material;
		
		gp.numCoins = gp.getCoins();
		CoinsTXT.text = "coins: " + gp.numCoins.ToString();
		
		shaderNormale = Shader.Find ("Mobile/Diffuse");
		shaderInvisibile = Shader.Find ("Mobile/Transparent/Vertex Color");
		
		puntiRecord = gp.GetPunti();
		
		// Puts the score near the top-left; at 800x480 the offset is (-370, 210).
		puntiTxt.pixelOffset = new Vector2 (-(lunghezza/2) + 30, altezza/2 - 30);
		
		allarmeTXT.pixelOffset = new Vector2 (0,  altezza/2 - 50);
		allarmeTXT.enabled = false;
		
		
		
		anim = GetComponent<Animator>();
		capsColl = GetComponent<CapsuleCollider>();
		
		punti = 0;
		puntiTxt.text = "record: " + puntiRecord.ToString();
	} 
	
	
	
	
	void Update () {	
		direzAccell = Input.acceleration.x;
		
		
		// Checked every frame, so coins spent during turbo can switch the button off again.
		if(gp.numCoins >=150){
		turboButton = true;
		btnTurboOnOff.isActivated = true;
		} else {
			turboButton = false;
			btnTurboOnOff.isActivated = false;
		}
		
		if (Input.GetKeyDown(KeyCode.Space))
		{
			anim.SetBool("StartCorri", true);
			startRun = true;
			
		}
		
		// A touch jump sets salta for one frame only, while holding the up arrow keeps
		// SaltoNormale true; the Play argument is a delay in samples.
		if (Input.GetKey(KeyCode.UpArrow) || salta ) 
		{
			anim.SetBool ("SaltoNormale", true);
			if(!jump.isPlaying && startRun){
			jump.Play(8000);
				}
			salta = false;
			
		} else {
			anim.SetBool("SaltoNormale", false);
		}
		
		if (Input.GetKey(KeyCode.DownArrow) || scivola ) 
		{
			anim.SetBool ("Scivola", true);
			
			if(!slide.isPlaying && startRun){
				slide.Play(3000);
			}
			
			scivola = false;
			
		} else {
			anim.SetBool("Scivola", false);
		}
		
		
		// Steering has a ±0.1 tilt dead zone and is allowed only in the run, jump or slide states.
		if ((Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.RightArrow)  || direzAccell >= 0.1f || direzAccell <= -0.1f) &&
			(currentBaseState.nameHash == corriNormale || currentBaseState.nameHash == salto || currentBaseState.nameHash == scivolando)) 
		{ 	
			
			if (Input.GetKey(KeyCode.LeftArrow) || direzAccell < -0.1F) {
				//muove verso sinistra con tastiera
				
				// controllo che non vada fuori dalla stanza
					// Left moves stop at x 1.2 and right moves at x 11.5, keeping the runner
					// inside the track.
					if(transform.position.x > 1.2){
				//funzionamento per accelerometro
				direzAccell += 0.1f;
					// Tilt -0.5 gives (-0.5+0.1)*2 = -0.8, used as the z part of the step and as
					// the blend target; a flat device with the left key gives 0.2.
					direzAccell*=2;
				
				// At velocita 6 the x step is -1.3; Lerp from zero with t = 2*deltaTime scales it,
				// about 0.043 units per frame at 60 fps.
				Vector3 destSin = new Vector3 (-1 - velocita/20, 0f, direzAccell);
				transform.Translate(Vector3.Lerp(Vector3.zero, destSin , 2 * Time.deltaTime));
				
				// gestisce direzione su blend animations
				direzione = Mathf.Lerp(direzione, direzAccell, 3 * Time.deltaTime);
				anim.SetFloat("DestSinist", direzione);
					}
			} 
			
			else if (Input.GetKey(KeyCode.RightArrow) || direzAccell > 0.1f) {
				//muove verso destra con tastiera
				
				// controllo che non vada fuori dalla stanza
					if(transform.position.x < 11.5f){
				//funzionamento per accelerometro
				direzAccell -=0.1f;
						direzAccell*= 2;
				
				
			     	Vector3 destDestr = new Vector3 (1 + velocita/20, 0f, direzAccell);
				transform.Translate(Vector3.Lerp(Vector3.zero, destDestr , 2 * Time.deltaTime));
				
				// gestisce direzione su blend animations
				direzione = Mathf.Lerp(direzione, direzAccell, 3 * Time.deltaTime);
				anim.SetFloat("DestSinist", direzione);
					}
			}
		} else {
			
			// Without steering input, direzione eases back: inside ±0.1 it lerps toward the tilt,
			// outside that it moves 0.1 toward zero each frame.
			if (direzione > -0.1 && direzione < 0.1)
			{
				direzione = Mathf.Lerp(direzione, direzAccell, 3 * Time.deltaTime);
				anim.SetFloat("DestSinist", direzione);
				
			} else if (direzione > 0.0)
			{
				direzione -= 0.1f;
				anim.SetFloat("DestSinist", direzione);
				
			} else if (direzione < 0.0)
			{
				direzione += 0.1f;
				anim.SetFloat("DestSinist", direzione);
			}
			
		}
		
		
		//se la variabile eMorto è vera allora avvia animazione death
		if(eMorto){
			
			btnRestart.enable = true;
			
			if (!die.isPlaying && soloLaPrima) {
				// After a fall, the clip is swapped to suonoCaduto before playing.
				if(eCaduto){
					die.audio.clip = suonoCaduto;
					die.Play();
				} else {
				die.Play();
				}
				soloLaPrima = false;
			}
			
			// After a fall the rigidbody stays dynamic so the body keeps dropping; other deaths
			// freeze it and play the death animation.
			if(!eCaduto){
			rigidbody.isKinematic = true;
			
			anim.SetBool("eMorto", true);
					
			}
			
			passi.Stop();
			corsaNormale = false;
			startRun = false;
			dieT -=Time.deltaTime;
			
			// Resurrection is offered only with at least 1000 coins and not after a fall.
			if(gp.numCoins >=1000 && !eCaduto){
				btnResuscitaOnOff.enable = true;
				btnResuscitaOnOff.isActivated = true;
				}
		}
		
		
		
		
		if(Boolresuscita){
			btnRestart.enable = false;
			resuscita();
			btnResuscitaOnOff.enable = false;
			btnResuscitaOnOff.isActivated = false;
			Boolresuscita = false;
		}
		
		
		// Coins are handed to gp before the counter is cleared, and the record is written only
		// when beaten.
		if ((dieT <= 0 && eMorto) || premutoBtnRestart) {
			
			btnResuscitaOnOff.isActivated =false;
			btnResuscitaOnOff.enable = false;
			
			gp.setCoins (gp.numCoins);
			gp.numCoins = 0;
			if (punti > puntiRecord) {
				gp.SetPunti (punti);
			}
			
			rigidbody.isKinematic = true;
			dieT = -1;
			
			Application.LoadLevel(0);
		}
		
		
		//aggiorna posizione nuvole
		nuvole.position = new Vector3(transform.position.x, -0.8319577f, transform.position.z);
		
		
		if(startRun){
			anim.SetBool("StartCorri", true);
			
			//riproduce suono passi
			if(currentBaseState.nameHash == corriNormale){
				if(!passi.isPlaying){
					passi.Play();
				}
			} else {
				
				passi.Stop();
			}
			
			
			//corre un tot indipendente dal frame
			if(corsaNormale){
				// Distance is frame-rate independent, but points are added per frame: at velocita
				// 6.4 that is 7 points a frame, 420 a second at 60 fps.
				transform.Translate( Vector3.forward * velocita * Time.deltaTime );
				//aggiunge punti
				if(Time.timeScale!=0)
					punti += 1 + ( int ) velocita ;
			
				// Speed gains 0.1 per second, so going from 6 to past 11.5 takes about 55 seconds;
				// the animation speed rises alongside.
				if(velocita <=11.5f){
					velocita+= Time.deltaTime *.1f;
					anim.speed += Time.deltaTime *.01f;
				}
				
			}
			
			// Turbo is skipped while the rise or death state plays; clearing corsaNormale stops
			// normal forward motion so gestPowerUp alone moves the runner.
			if(turbo && durataPower > 0)
			{
				//verifica che non stia facendo rialzarsi
				AnimatorStateInfo currentState = anim.GetCurrentAnimatorStateInfo (0);  // considera il layer a base zero
				if( currentState.nameHash != rialzaAnim)
				{
				// incremento punti
				if(	anim.GetCurrentAnimatorStateInfo(0).nameHash != eMortoAnimStatus){
				corsaNormale = false;
				passi.pitch = 1.8f;
				gestPowerUp();
				}
				}
			}
			
			
			// Only the countdown in gestPowerUp takes this below zero; the reset sets speed to 8
			// whatever it was before.
			if(durataPower < 0)
			{
				passi.pitch = 1;
				turbo = false;
				velocita = 8;
				anim.speed = 1.2f;
				myCollider.isTrigger = false;
				durataPower = 0;
				renderSwat.material = textNormale;
				renderSwat.material.shader = shaderNormale;
				rigidbody.useGravity = true;
				corsaNormale = true;
			}
			
			if(punti <= puntiRecord) {
				puntiTxt.text =  punti.ToString();
			} else {
				puntiTxt.color = Color.yellow;
				puntiTxt.text = "New record " + punti.ToString();
			}
		}
		
		
		
		
		
		// Set from the pause state every frame, after the earlier assignments in this Update.
		if(Time.timeScale == 0){
			btnResuscitaOnOff.isActivated = false;
		} else {
			btnResuscitaOnOff.isActivated = true;
		}
	}
	
	
	
	/// <summary>
	/// Revives the runner with a trigger collider, at a fixed x and y with z kept, charges 949
	/// coins and starts a 2.5 s turbo: 0.5 s of boost, then a 2 s wind-down.
	/// </summary>
	void resuscita(){
		soloLaPrima= true;
		
		rigidbody.isKinematic = false;
		myCollider.isTrigger = true;
		transform.position = new Vector3(6.664427f, 1.045055f, transform.position.z);
		anim.SetBool("eMorto", false);
		eMorto = false;
		dieT = 8;
		
		gp.numCoins -= 949;
		CoinsTXT.text = "Coins: " + gp.numCoins.ToString();
		
		anim.SetBool("resuscita", true);
		
		turbo = true;
		durataPower = 2.5f;
	}
	
	
	
	
	void FixedUpdate()
	{
		//funzione per gestione dei tween del collider senza col non corre!!!!!
		gestioneColliderAnim();
		
	}
	
	/// <summary>
	/// Runs each frame while turbo is on, and does nothing while Time.timeScale is 0, so the
	/// countdown pauses too.
	/// </summary>
	void gestPowerUp(){
		
		if(Time.timeScale!=0){
			
		// Boost phase; a 3 s button turbo gives 1 s here. Each frame costs 2 coins while any
		// remain, widens the FOV by 1 up to 130, moves at 33 units/s and adds 12+(int)velocita
		// points.
		if(durataPower > 2.0f){
			//toglie monete
			if(gp.numCoins>0){
				anim.SetBool("resuscita", false);
				gp.numCoins -=2;
				CoinsTXT.text =  "coins: " + gp.numCoins.ToString();
			}
			// As a trigger the collider no longer raises OnCollisionEnter, so obstacles pass
			// through during the boost.
			myCollider.isTrigger = true;
			if(mainCamera.fieldOfView < 130){
				mainCamera.fieldOfView += 1;
				luce.color = Color.Lerp(luce.color, colCorri, Time.deltaTime);
			}
			
			rigidbody.useGravity = false;
			renderSwat.material.shader = shaderInvisibile;
			renderSwat.material = textInvisibile;
			
			transform.Translate( Vector3.forward * 33 * Time.deltaTime );
			
			punti += 12 + ( int ) velocita ;
			puntiTxt.text =  punti.ToString();
			
			anim.speed = 3;
			
			durataPower -= Time.deltaTime;
		}
		else
		{
			// Wind-down: the FOV narrows by 2 a frame toward 60, the light lerps back to white and
			// the speed is 11 units/s.
			if(mainCamera.fieldOfView > 60)
			{
				mainCamera.fieldOfView -= 2;
				luce.color = Color.Lerp(luce.color, Color.white, 5 * Time.deltaTime);
			}
			transform.Translate( Vector3.forward * 11 * Time.deltaTime );
			
			punti += 2 + ( int ) velocita ;
			puntiTxt.text =  punti.ToString();
			
			anim.speed = 1.5f;
			
			durataPower -= Time.deltaTime;
		}
	}
}
	
	/// <summary>
	/// Casts a ray down from one unit above the root; if ground is over 1.75 below that origin, the
	/// root's height is matched to the hit point between normalized times 0.35 and 0.5.
	/// </summary>
	void GestioneFisicaAnimazioni ()
	{
		//--> lancia raggio partendo dalla posiz del personaggio puntando sotto
		Ray ray = new Ray(gameObject.transform.position + Vector3.up , -Vector3.up); 
		RaycastHit hit;
		hit = new RaycastHit();
		if(Physics.Raycast (ray, out hit))
		{
			if(hit.distance > 1.75)
			{
			anim.MatchTarget(hit.point, Quaternion.identity, AvatarTarget.Root, new MatchTargetWeightMask(new Vector3(0.0F, 1.0F, 0.0F), 0.0F), 0.35F, 0.50F);
			
			
			}
		}
		
		
	}
	/// <summary>
	/// Outside the run state gravity is off and the capsule is lowered for a slide or raised for a
	/// jump; back in the run state it is restored, with gravity returning only when durataPower is
	/// 0.
	/// </summary>
	void gestioneColliderAnim ()
	{
		// gestione del collider in base all'animazione
		currentBaseState = anim.GetCurrentAnimatorStateInfo (0);
		
		if (currentBaseState.nameHash != corriNormale) {
			rigidbody.useGravity = false;
			
			if (scivolando == currentBaseState.nameHash) {
				Vector3 centerColl = new Vector3 (0, 0.5f, 0);
				capsColl.center = centerColl;
				capsColl.height = 0;
			}
			if (salto == currentBaseState.nameHash) {
				Vector3 centerColl = new Vector3 (0, 1.5f, 0);
				capsColl.center = centerColl;
				capsColl.height = 0;
			}
		} else {
			Vector3 centerColl = new Vector3 (0, 1f, 0);
			capsColl.center = centerColl;
			capsColl.height = 2;
			
			if (durataPower == 0) {
				rigidbody.useGravity = true;
			}
			
		}
	}
	
	/// <summary>
	/// Obstacles are matched by exact GameObject name, so instantiated prefabs need their "(Clone)"
	/// suffix.
	/// </summary>
	void OnCollisionEnter(Collision collision)
	{
		//incomincia la scena death - ostacoli
		if (collision.gameObject.name == "ostAlto" || collision.gameObject.name == "ostBasso" || collision.gameObject.name == "sbarra" || collision.gameObject.name == "laserShoot" || collision.gameObject.name == "Missile" || collision.gameObject.name == "car" || collision.gameObject.name == "PallaDiNeve(Clone)") {
			
			anim.speed = 0.8f;
			eMorto = true;
			if (collision.gameObject.name == "Missile") {
				Destroy (collision.gameObject);
				suonoEsplosione.Play ();
				partEsplMissile.Play ();
			}
		}
		
		
		if (collision.gameObject.name == "car") {
			gameObject.rigidbody.isKinematic = true;
		}
		
		// The alert stays on only until any other collision occurs.
		if (collision.gameObject.name == "PianoMissile(Clone)") {
			allarmeTXT.text = "Alert missile";
			allarmeTXT.enabled = true;
		} else {
			allarmeTXT.enabled = false;
		}
		
	}
	
	void OnTriggerEnter(Collider collider)
	{
		if(collider.gameObject.name == "CollCaduto"){
			anim.SetBool("Caduto", true);
			eMorto = true;
			eCaduto =true;
		}
		//appena prende la moneta
		if(collider.gameObject.name == "coin")
		{
			//riproduce suono e poi distrugge
			gp.numCoins++;
			
			// Integer division, updated only for 1000 < punti < 51000, so the multiplier peaks at
			// 5; at 23500 points each coin adds 1+2.
			if(punti>1000 && punti <51000){
			incrValCoins = punti/10000;
			
				if(incrValCoinsPrecedente < incrValCoins){
				testo3D_onWay.text = "Multiplier coins " + incrValCoins.ToString() + "x" ;
				Instantiate(testo3D_onWay , new Vector3( testo3D_onWay.transform.position.x, testo3D_onWay.transform.position.y, gameObject.transform.position.z + 50), testo3D_onWay.transform.rotation);
				}
			}
			
			gp.numCoins += incrValCoins ;
			
			incrValCoinsPrecedente =incrValCoins;
			
			soundCoin.Play();
			particleSystem.Play();
			Destroy(collider.gameObject);
			CoinsTXT.text =  "Coins: " + gp.numCoins.ToString();
		}
	}
	
	void OnParticleCollision(){ //solo se le viene attivata questa particelle
		eMorto = true;
		
	}
	
	
	// deve essere abilitato per leggere i comandi di easy touch
	public void OnEnable(){
		// Subscribed here and removed in OnDisable, so the handlers act only while this component
		// is enabled.
		EasyTouch.On_TouchUp += On_TouchUp;
		EasyButton.On_ButtonPress += On_ButtonPress;
		EasyButton.On_ButtonUp +=ButtonUp;
		EasyButton.On_ButtonDown +=ButtonDown;
	}
	
	void OnDisable(){
		EasyTouch.On_TouchUp -= On_TouchUp;
		EasyButton.On_ButtonPress -= On_ButtonPress;
		EasyButton.On_ButtonUp -=ButtonUp;
		EasyButton.On_ButtonDown -=ButtonDown;
	}
	
	/// <summary>
	/// Any touch release starts the run unless the runner is dead.
	/// </summary>
	void On_TouchUp(Gesture gesture){
		if(!eMorto){
			startRun = true;
		}
	}
	
	
	/// <summary>
	/// Button handlers only set flags, which Update consumes; turbo also needs turboButton, which
	/// requires at least 150 coins.
	/// </summary>
	void On_ButtonPress(string buttonName){
		
		//power UP
		if(buttonName == "btnTurbo" && turboButton){
			turbo = true;
			durataPower = 3f;
		}
		if(buttonName == "Scivola" && !eMorto){
			scivola = true;
		}
		
		if(buttonName == "Salta"){
			salta = true;
		}
		
	}
	
	void ButtonUp(string buttonName){
		if(buttonName == "Scivola"){
			scivola = false;
		}
		if(buttonName =="Salta"){
			salta = false;
		}
		// The restart is triggered on release of the button.
		if(buttonName =="btnRestart"){
			premutoBtnRestart = true;
		}
	}
	
	void ButtonDown(string buttonName)
	{
		if(buttonName == "Scivola" && !eMorto){
			scivola = true;
		}
		if(buttonName == "Salta"){
			salta = true;
		}
		if(buttonName == "btnResuscita"){
			Boolresuscita = true;
		}
		
	}
}
