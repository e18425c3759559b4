using UnityEngine;

/// <summary>
/// Stores points and coins in PlayerPrefs under "punti" and "coins", and positions the coins label
/// from the screen size.
/// </summary>
public class GestPunti : MonoBehaviour {

	private int altezza;
	private int lunghezza;
	
	public int puntiPrecedenti; 
	public int numCoins; 
	public GUIText CoinsTXT; 


	public void SetPunti(int nuoviPunti)
	{
		PlayerPrefs.SetInt("punti",nuoviPunti);
	} 
 
	public int GetPunti()
	{
		 // Also caches the value in puntiPrecedenti before returning it.
		 puntiPrecedenti = PlayerPrefs.GetInt("punti");

		 return puntiPrecedenti;


	}
	
	// Use this for initialization
	void Start () {
		altezza = Screen.height;
		lunghezza = Screen.width;
		// Uses integer division: on an 800x480 screen, the offset is (400-130, 240-30) = (270,
		// 210).
		CoinsTXT.pixelOffset = new Vector2(lunghezza / 2 - 130, altezza / 2 - 30);
	}
	
	public void setCoins (int nuoviCoins)
	{
		PlayerPrefs.SetInt("coins",nuoviCoins);
		
		
	}
	
	public int getCoins()
	{
		return PlayerPrefs.GetInt("coins");
}                   
                           
}
