using UnityEngine;
using UnityEngine.UI;

public class SplashFading : MonoBehaviour {

	GameObject fade;
	Image fc;
	float i = 1;

	bool fb;

	void Awake () {
		fade = GameObject.Find("Fade");
	}

	void Update () {
		if (fb == false) {
			fc = fade.GetComponent<Image> ();
			// Color channels are 0 to 1, so 255 clamps to white. This splash fades in from white.
			fc.color = new Color (255, 255, 255, i);

			if (i > 0) {
				i -= Time.deltaTime / 1;
			}
		}
		if (fb == true) {
			fc = fade.GetComponent<Image>();
			fc.color = new Color(255,255,255,i);

			if(i<1){
				i += Time.deltaTime / 2;
			}else{
				LoadingScreen.lvl = "MainMenu";
				Application.LoadLevel("Loading");
			}
		}

	}

	/// <summary>
	/// Called by name, for example by an animation event. It starts the 2-second fade that leads to
	/// the loading screen.
	/// </summary>
	void fadeOut(){
		fb = true;
	}

}
