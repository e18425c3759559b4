/*
 * Lets the player pick a tuta texture, with two of the three choices gated by the stored record
 * "punti". Button events only set tutaPremuta; Update handles it on its next run and resets it to
 * 0, so each release acts once. chekkabottoneTuta applies the texture and button images, and
 * "coloreTuta" in PlayerPrefs keeps the choice.
 */
using UnityEngine;

public class SetterColoreTuta : MonoBehaviour {
	
		public Texture[] tutaSwat = new Texture[3];
		public Texture2D[] messageText = new Texture2D[2];
		public Texture2D[] btnVerdeText = new Texture2D[2];
		public Texture2D[] btnBluText = new Texture2D[2];
		public Texture2D[] btnBiancoText = new Texture2D[2];
		int record;
		
		
	public EasyButton btnMessage;
	public EasyButton btnTutaBlu;
	public EasyButton btnTutaVerde;
	public EasyButton btnTutaBianca;
	
	/// <summary>
	/// 0 means nothing is pending. The values 1, 2 and 3 come from btnTutaBlu, btnTutaVerde and
	/// btnTutaBianca and map to colour indexes 0, 1 and 2.
	/// </summary>
	int tutaPremuta = 0;
	
	
	
	void Start () {
		
		int coloreTutaScelto = PlayerPrefs.GetInt("coloreTuta");
		
		
		record = PlayerPrefs.GetInt("punti");
		
		
		chekkabottoneTuta(coloreTutaScelto);
	}
	
	// Update is called once per frame
	void Update () {
		
		switch(tutaPremuta){
		case 1:
			PlayerPrefs.SetInt("coloreTuta",0);
			chekkabottoneTuta(0);
			tutaPremuta = 0;
			break;
			case 2:
			// Below the threshold, the stored colour is left unchanged and btnMessage shows the
			// matching messageText. For example, a record of 69999 here shows messageText[0].
			if(record >= 70000){
				PlayerPrefs.SetInt("coloreTuta",1);
			chekkabottoneTuta(1);
			}else{
			btnMessage.NormalTexture = messageText[0];
			btnMessage.enable = true;
			
			}
				tutaPremuta = 0;
			break;
			case 3:
			if(record >= 150000){
				PlayerPrefs.SetInt("coloreTuta",2);
			chekkabottoneTuta(2);
			}else{
				btnMessage.NormalTexture = messageText[1];
			btnMessage.enable = true;
			}
				tutaPremuta = 0;
			break;
		}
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
		if(buttonName == "btnTutaBianca"){
			tutaPremuta = 3;
			
		}
		if(buttonName == "btnTutaVerde"){
				tutaPremuta = 2;
			
		}
		if(buttonName == "btnTutaBlu"){
				tutaPremuta = 1;
		}
	}
	void ButtonDown(string buttonName) {
		// Pressing the message box hides it. In this code, only a refused choice in Update shows
		// it again.
		if (buttonName == "messageBox"){
			btnMessage.enable = false;
		}
	}
	
	/// <summary>
	/// Index 1 of each button texture array is the selected look and index 0 the unselected one.
	/// colTutaScelto must be 0 to 2, or indexing tutaSwat throws.
	/// </summary>
	void chekkabottoneTuta(int colTutaScelto)
{
    renderer.material.mainTexture= tutaSwat[colTutaScelto];
    switch(colTutaScelto) 
    {
        case 0:
            btnTutaBlu.NormalTexture = btnBluText[1];
        btnTutaVerde.NormalTexture = btnVerdeText[0];
        btnTutaBianca.NormalTexture = btnBiancoText[0];
        break;
        case 1:
        btnTutaVerde.NormalTexture = btnVerdeText[1];
        btnTutaBlu.NormalTexture = btnBluText[0];
        btnTutaBianca.NormalTexture = btnBiancoText[0];
        break;
        case 2:
        btnTutaBianca.NormalTexture = btnBiancoText[1];
        btnTutaBlu.NormalTexture = btnBluText[0];
        btnTutaVerde.NormalTexture = btnVerdeText[0];
        break;
     }
}
	
}
