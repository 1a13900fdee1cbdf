/*
 * Main menu buttons for loading levels through the Loading scene, toggling the camera options
 * panel by scale, storing the camera type and quitting. cameraStates reads the stored CamType and
 * moves the check mark in 30-unit steps, from y 30 for type 0 to y -30 for type 2. Any other value
 * leaves the check mark where it is.
 */
using UnityEngine;

public class UIButtonsMenu : MonoBehaviour {
	
	GameObject optionsUI;
	GameObject check;
	
	bool optionsHidden;
	
	void Awake () {
		optionsUI = GameObject.Find ("CameraOptions");
		check = GameObject.Find ("Check");
	}
	
	/// <summary>
	/// Hides the options panel at start and places the check mark from the stored camera type.
	/// </summary>
	void Start () {
		optionsMenu ();
		cameraStates ();
	}
	
	public void loadlvl(string lvl){
		LoadingScreen.lvl = lvl;
		Application.LoadLevel ("Loading");
	}
	public void optionsMenu(){
		optionsHidden = !optionsHidden;
		if (optionsHidden) {
			optionsUI.GetComponent<RectTransform> ().localScale = new Vector3 (0,0,1);
		} else {
			optionsUI.GetComponent<RectTransform> ().localScale = new Vector3 (1,1,1);
		}
	}
	public void exitGame(){
		Application.Quit();
	}
	public void cameraButton(int num){
		SaveLoadData.changeCam (num);
		cameraStates ();
	}
	void cameraStates(){
		if (PlayerPrefs.GetInt ("CamType") == 0) {
			check.transform.localPosition = new Vector3 (-75, 30, 0);
		}
		if (PlayerPrefs.GetInt ("CamType") == 1) {
			check.transform.localPosition = new Vector3 (-75, 0, 0);
		}
		if (PlayerPrefs.GetInt ("CamType") == 2) {
			check.transform.localPosition = new Vector3 (-75, -30, 0);
		}
	}
}
