using UnityEngine;

/// <summary>
/// Returns to the StartMenu scene when any EasyButton is released, subscribing only while enabled.
/// </summary>
public class ExitButton : MonoBehaviour {

	void OnEnable(){
		EasyButton.On_ButtonUp += On_ButtonUp;
	}
	
	void OnDisable(){
		EasyButton.On_ButtonUp -= On_ButtonUp;
	}
	
	void OnDestroy(){
		EasyButton.On_ButtonUp -= On_ButtonUp;
	}
	
	private void On_ButtonUp (string buttonName ){
		Application.LoadLevel ("StartMenu");
	}
}
