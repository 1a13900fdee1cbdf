using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoadingScreen : MonoBehaviour {
	public static string lvl;

	public GameObject fade;
	Image fc;
	float i = 1;
	bool fb;


	/// <summary>
	/// If no level name was set, for example when this scene is opened directly, the load falls
	/// back to MainMenu.
	/// </summary>
	void Start () {
		if (string.IsNullOrEmpty(lvl)) {
			lvl = "MainMenu";
		}
	}
	
	/// <summary>
	/// The screen fades back to black while the level loads in the background.
	/// </summary>
	IEnumerator Load() {
		AsyncOperation async = Application.LoadLevelAsync(lvl);
		fb = true;
		yield return async;
		Debug.Log("Loading complete");
	}

	void Update () {
		if (fb == false) {
			fc = fade.GetComponent<Image> ();
			fc.color = new Color (0, 0, 0, i);
			
			// Once the fade-in finishes, fb is set, so Load runs only one time.
			if (i > 0) {
				i -= Time.deltaTime / 1;
			} else {
				StartCoroutine(Load());
			}
		}
		if (fb == true) {
			fc = fade.GetComponent<Image>();
			fc.color = new Color(0,0,0,i);
			
			if(i<1){
				i += Time.deltaTime / 1;
			}
		}
	}
}
