/*
 * Drives the start screen. Awake applies the stored "Musica" setting, and Start shows coins and
 * punti in GUIText. Update fades the music in, quits on Escape, loads level 1 after btnPlay and
 * toggles the music after btnMusica. Button callbacks only set flags that Update consumes.
 */
using UnityEngine;

public class StarterControl : MonoBehaviour {
		
		
	public GUIText coins;
	public GUIText record;
		private int numCoins;
		private int numRecord;
		public GUIText loading;
		private bool btnPlayPress = false;
		private bool btnPressMusica = false;
public AudioSource musica;
	
		
		
public Texture2D TexturesoundOn;
public Texture2D TexturesoundOff;
public EasyButton btnSuono;

int musicaAbilitata;

int altezza;
int lunghezza;

		void Awake(){
		SetMusicaOnOff();
		SetIconaMusica();
		}
	
		
	
	void Start () {
		altezza = Screen.height;
		lunghezza = Screen.width;
		
		numCoins = GetCoins();
		numRecord = GetRecord();
		// Offsets use integer halves of the screen size. At 800x480, coins sits at (300, 210) and
		// record at (-370, 210).
		coins.pixelOffset = new Vector2(lunghezza/2-100, altezza/2-30);
		record.pixelOffset =  new Vector2(-(lunghezza/2)+30, altezza/2-30);
		coins.text = "coins: "+numCoins.ToString();
		record.text = "record: "+numRecord.ToString();

		

		
		loading.pixelOffset = new Vector2(lunghezza/2, altezza/2);
	}
	
	// Update is called once per frame
	void Update () {
		// The step is per frame, not per second: starting from 0, reaching 0.5 takes about 100
		// frames.
		if(musica.volume < 0.5F )
		{
		musica.volume +=  0.005F;
		}
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
		
		if(btnPlayPress)
		{
			loading.enabled = true;
			btnPlayPress = false;
		}
		// This is checked right after btnPlayPress sets it, so the load starts in the same frame
		// that shows the loading text.
		if(loading.enabled){
			Application.LoadLevel (1);	
		}
		
		if(btnPressMusica){
				if(musicaAbilitata == 0)
				PlayerPrefs.SetInt("Musica",1);
				else
				PlayerPrefs.SetInt("Musica",0);
				
				SetIconaMusica();
				SetMusicaOnOff();
				btnPressMusica = false;
		}
	}
	
	void SetIconaMusica(){
	// 0, which PlayerPrefs also returns for an unset key, means music on; 1 means off.
	musicaAbilitata = PlayerPrefs.GetInt("Musica");
	if(musicaAbilitata == 0)
			{
				btnSuono.NormalTexture = TexturesoundOn;
				btnSuono.ActiveTexture = TexturesoundOn;
			}else{
				btnSuono.NormalTexture = TexturesoundOff;
				btnSuono.ActiveTexture = TexturesoundOff;
			}
	}
	void SetMusicaOnOff(){
	musicaAbilitata = PlayerPrefs.GetInt("Musica");
	if(musicaAbilitata==1)
		musica.Stop();
	else 
		musica.Play();
		
	}
	
	public void OnEnable() {
		EasyButton.On_ButtonUp += ButtonUp;
		EasyButton.On_ButtonDown += ButtonDown;
	}
	
	void OnDisable() {
		EasyButton.On_ButtonUp -= ButtonUp;
		EasyButton.On_ButtonDown -= ButtonDown;
	}
	
	void ButtonUp(string buttonName) {
		if(buttonName== "btnPlay"){
			btnPlayPress = true;
			
		}
	}
	void ButtonDown(string buttonName) {
			if(buttonName == "btnMusica")
				btnPressMusica = true;
	}
	
	
	
	public int GetCoins(){
   return PlayerPrefs.GetInt("coins");    
		}
	
	public int GetRecord(){
   return PlayerPrefs.GetInt("punti");
   
	}
}
