using UnityEngine;

/// <summary>
/// Scales the GUI from a 1024×768 layout to the screen, then draws a header and a main menu button.
/// </summary>
public class GuiLayer : MonoBehaviour {
	
	void OnGUI() {		
		GUI.matrix = Matrix4x4.Scale(new Vector3(Screen.width/1024f , Screen.height / 768f, 1)); 
	
		GUI.Box(new Rect (0,-4,1024,30), string.Empty);
		
		GUILayout.Label("Multi layers example");
		
		if(GUI.Button(new Rect(412, 700, 200, 50),"Main menu")){
			Application.LoadLevel("StartMenu");
		}
		
	}
	
}
