/*
 * Fades a black overlay from opaque to clear, then loads the scene named in the static lvl while
 * fading back to black. Callers set lvl before loading this scene, and an empty or null value
 * falls back to MainMenu.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoadingScreen : MonoBehaviour {
	public static string lvl;

	public GameObject fade;
	Image fadeImage;
	float alpha = 1;
	bool fadingBack;


	void Start () {
		if (string.IsNullOrEmpty(lvl)) {
			lvl = "MainMenu";
		}
	}
	
	IEnumerator Load() {
		// The load runs in the background, so Update keeps darkening the overlay while the scene
		// loads.
		AsyncOperation async = Application.LoadLevelAsync(lvl);
		fadingBack = true;
		yield return async;
		Debug.Log("Loading complete");
	}

	void Update () {
		if (fadingBack == false) {
			fadeImage = fade.GetComponent<Image> ();
			fadeImage.color = new Color (0, 0, 0, alpha);
			
			// Once the fade-in finishes, fadingBack is set, so Load runs only one time.
			if (alpha > 0) {
				alpha -= Time.deltaTime / 1;
			} else {
				StartCoroutine(Load());
			}
		}
		if (fadingBack == true) {
			fadeImage = fade.GetComponent<Image>();
			fadeImage.color = new Color(0,0,0,alpha);
			
			if(alpha<1){
				alpha += Time.deltaTime / 1;
			}
		}
	}
}
