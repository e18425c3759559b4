using UnityEngine;

public class GestioneLivl : MonoBehaviour {
    public AudioClip[] musicaSfondo = new AudioClip[3];

	/// <summary>
	/// Random.Range(int, int) excludes its upper bound, so the ranges below pick indices 0–7, 8–12
	/// and 13–17.
	/// </summary>
	public GameObject[] piani = new GameObject[18];
	public GameObject pianoBase;

	
	
	private int number;
	int nPiani = 7;
	/// <summary>
	/// Sections sit 33 units apart on z: the base at 18.88198, the next at 51.88198.
	/// </summary>
	float posNuovaZ = 18.88198f;
	
	int numberOld;
	int ripW;
	
	float timePausa = 3.0f;
	
	bool crea;
	
	int	numLivelliCreati;
		
	//ELEMENTI PER IL MENU DI PAUSA
	public Texture2D Textureplay; 
	public Texture2D Texturepause;	
	public Texture2D TexturesoundOn;
	public Texture2D TexturesoundOff;
	public Texture2D TextureexitGame;
	public EasyButton btnPausa; 
	public EasyButton btnSuono; 
	public EasyButton btnEsci;
	public GUITexture sfondoPausa;
	
	public AudioSource musicaDiSfondo;

	
	bool eTrial;
	
	bool premutoBtnMusica;
	bool premutoBtnPausa;
	bool premutoBtnEsci;
	
	public EasyButton btnCompraTrial;
	
	void Awake()
	{
		
		SetMusicaOnOff();
		SetIconaMusica();

	}
	// Use this for initialization
	void Start () {
		eTrial = !UnityPluginForWindowsPhone.LicenseStatusProvider.GetStatusLicenseWP;

		Vector3 posPiano1 = new Vector3(6.642334f,0, posNuovaZ);
		// All sections take piani[1]'s rotation, so every prefab must be built for that
		// orientation.
		Instantiate(pianoBase,posPiano1,piani[1].transform.rotation);  
		posNuovaZ += 33.0f;


		number = Random.Range(0, nPiani);
		Vector3 posPiano2 = new Vector3(6.642334f,0, posNuovaZ);

		// Whatever was drawn above, the second section is always piani[1].
		number = 1;
		Instantiate(piani[number], posPiano2, piani[1].transform.rotation); 
		numberOld = number;
	


	
	}
	public GUIText TXTtempoRiprendi;

    private bool possoRiprodurre;
    private int musicaAbilitata;
	
	bool riprendi;
	bool puoiRiprendere;
	
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape is ignored while the resume countdown runs. In trial, it is also ignored once
			// 28 sections have been created.
			if (riprendi == false)
			{
				if(eTrial == false)
				{
					inPausa();
				}
				else
				{
					if (numLivelliCreati < 28)
					{
						inPausa();
					}
					
				}
				
			}

		}
		
		

		
		//interrogo la button musica per vedere se attivarla o disattivarla
		if (premutoBtnMusica == true) 
		{
			// In "Musica", 0 (also the value when unset) means on and 1 means off.
			if (musicaAbilitata == 0) 
			{
				PlayerPrefs.SetInt("Musica", 1);
			} 
			else 
			{
				PlayerPrefs.SetInt("Musica", 0);
			}
			// Re-reads the preference, so both the icon and playback follow the new value.
			SetIconaMusica();
			SetMusicaOnOff();

			
			premutoBtnMusica = false;
		
		}

		
		//interrogo il flag per il click della button pause
		if (premutoBtnPausa == true) 
		{
			inPausa();
			premutoBtnPausa = false;
		}
		
		
		
		//interrogo il flag per il click della button esci
		if (premutoBtnEsci == true) 
		{
			Application.Quit();
			premutoBtnEsci = false;
		}
	
	
	
		if (possoRiprodurre == true)
		{
			if (musicaDiSfondo.isPlaying == false)
			{
				// Draws 0–2, one per clip in musicaSfondo; a new clip starts only when the current
				// one ends.
				int num = Random.Range(0,3);
				musicaDiSfondo.clip = musicaSfondo[num];
				musicaDiSfondo.Play();
			}
		}
		else
			
		{
			musicaDiSfondo.Stop();
		}
		
		//interrogo il flag per il click della button compra trial e apro il link se premuto
		if (premutoTrial == true) 
		{
			Application.OpenURL("http://store.example/trial");
			premutoTrial = false;
		}
		
	
		
		
		if (riprendi == true)
		{
			   
			
				// The step is per frame, not per second, because deltaTime is 0 while timeScale is
				// 0. 3.0 / 0.03 = 100 frames, about 1.7 s at 60 fps.
				timePausa -= 0.03f;

				TXTtempoRiprendi.GetComponent<GUIText>().enabled = true;
			

					// Shows 3, 2, 1: 2.97 gives 3 and 0.5 gives 1.
					TXTtempoRiprendi.text = (((int)timePausa) +1).ToString();
			
			if (timePausa <= 0)
			{
				// Must be set before inPausa, or that call restarts the countdown instead of
				// resuming.
				puoiRiprendere = true;

				riprendi = false;
				TXTtempoRiprendi.GetComponent<GUIText>().enabled = false;
				
				
				inPausa();
			}
		}
	}
	
	void OnTriggerEnter(Collider trigCollision)
	{
		// Each "CollCrea" trigger requests exactly one new section in FixedUpdate.
		if (trigCollision.transform.name == "CollCrea")
		{
			crea = true;
		} 
		
		
	}


	bool premutoTrial;
	
	void FixedUpdate ()
	{
		
		




			if (crea == true)
			{
				// Sections 0–12 draw from 0–7, 13–19 from 8–12, 20–27 from 0–7 and 28 on from
				// 13–17. After 34 the counter resets and the cycle repeats.
				if(numLivelliCreati <= 12)
				{
				number = Random.Range(0, 8);
				}
				else
				{
						if (eTrial == true)
						{
							if(numLivelliCreati > 28)
							{
								inPausa();
								btnPausa.isActivated = false;
								btnCompraTrial.enable = true;
							}
						}
					
				number = Random.Range(8, 13);
					if (numLivelliCreati > 19)
					{
						number = Random.Range(0, 8);
						if (numLivelliCreati > 27)
						{
							number = Random.Range(13, 18);
							if (numLivelliCreati > 33)
							{
								numLivelliCreati = 0;
							}
							
						}
					}
				}

			
				
				
				
				posNuovaZ += 33.0f;
				Vector3 posPiano = new Vector3(6.642334f,0, posNuovaZ );

				Instantiate(piani[number], posPiano, piani[1].transform.rotation); 
				numberOld = number;
				
				Debug.Log("Creato Piano " + number.ToString() + " alle COORD " + posNuovaZ.ToString());
				crea = false;	
				
				
				
				numLivelliCreati ++;
				

				
			} 
		
		


		
	}

	
	public void OnEnable()
	{
		// Presses only set flags; Update acts on each one and then clears it.
		EasyButton.On_ButtonDown+= ButtonDown;
	}
	void OnDisable()
	{
		EasyButton.On_ButtonDown-= ButtonDown;
	}
    private void ButtonDown(string buttonName)
    {


        if (buttonName == "btnPause")
        {
            premutoBtnPausa = true;
        }

        if (buttonName == "btnEsci")
        {
            premutoBtnEsci = true;
        }

        if (buttonName == "btnMusica")
        {
            premutoBtnMusica = true;
        }

        if (buttonName == "btnCompraTrial")
        {
            premutoTrial = true;
        }
    }

    /// <summary>
    /// If running, pauses. If paused, the first call starts the countdown and hides the buttons;
    /// only the call made once puoiRiprendere is set restores timeScale and resets the timer.
    /// </summary>
    private void inPausa()
    {
        //controllo se il gioco è in pausa o meno
        // se non è in pausa metto in pausa 
        if (Time.timeScale != 0)
        {              //attivo il menu di pausa
            btnPausa.ActiveTexture = Textureplay;
            btnPausa.NormalTexture = Textureplay;
            SetIconaMusica();
            sfondoPausa.enabled = true;
            btnSuono.enable = true;
            btnEsci.enable = true;

            Time.timeScale = 0;
        }
        else
        {
            riprendi = true;


             btnPausa.isActivated = false;
            btnSuono.enable = false;
            btnEsci.enable = false;




            if (puoiRiprendere == true)
            {



                Time.timeScale = 1;

                //riprendo il gioco e nascondo tutte le opzioni di pausa e la map di sfondo

                btnPausa.ActiveTexture = Texturepause;
                btnPausa.NormalTexture = Texturepause;
                sfondoPausa.enabled = false;

                riprendi = false;
                puoiRiprendere = false;
                timePausa = 3;
                btnPausa.isActivated = true;
                


                
            }
            
        }
    }
	
	private void SetIconaMusica()
	{
		//prendo l'informazione della musica se è abilitata o meno
		 musicaAbilitata = PlayerPrefs.GetInt("Musica");
	
		// The icon shows "on" when the saved value is 0, matching SetMusicaOnOff.
		if (musicaAbilitata == 0) 
		{
			btnSuono.NormalTexture = TexturesoundOn;
			btnSuono.ActiveTexture = TexturesoundOn;
		} 
		else 
		{
			btnSuono.NormalTexture = TexturesoundOff;
			btnSuono.ActiveTexture = TexturesoundOff;
		}
	}
	
	
	
	private void SetMusicaOnOff()
	{
		//prendo l'informazione per la musica on/off e avvio o meno la riproduzione
		 musicaAbilitata = PlayerPrefs.GetInt("Musica");
		if(musicaAbilitata == 1)
		{
			possoRiprodurre = false;
		} 
		else
		{
			possoRiprodurre = true;
		}
		
		
	}
}
