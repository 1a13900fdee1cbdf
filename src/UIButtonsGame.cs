/*
 * Handles in-level buttons for loading a level through the Loading scene, toggling the camera
 * options panel, choosing a camera type, retrying and leaving. The panel is hidden by scaling it
 * to zero, not by deactivating it. cameraButton stores the choice through SaveLoadData before
 * cameraStates reads it back and moves the check mark.
 */
using UnityEngine;

public class UIButtonsGame : MonoBehaviour {

	GameObject optionsUI;
	GameObject check;

	bool optionsHidden;

	void Awake () {
		optionsUI = GameObject.Find ("CameraOptions");
		check = GameObject.Find ("Check");
	}

	/// <summary>
	/// optionsHidden starts false, so this first toggle hides the options panel.
	/// </summary>
	void Start () {
		optionsMenu ();
		cameraStates ();
	}

	public void loadlvl(string lvl){
		// lvl must be set before Loading is loaded, because LoadingScreen reads it there.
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
	public void RetryDead(){
		// Reloading the scene leaves the static deathN in UIAllCounters untouched, so deaths carry
		// over into the retry.
		Application.LoadLevel (Application.loadedLevel);
	}
	public void exitLevel(){
		// This requires a UIControllerGame on the same object.
		GetComponent<UIControllerGame>().sPause = false;
		Application.LoadLevel ("MainMenu");
	}
}
