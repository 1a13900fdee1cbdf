/*
 * Clears the "Fade" image over about one second and then holds until fadeOut sets fadingBack.
 * After that it turns opaque over about two seconds and loads the Loading scene with MainMenu as
 * its target.
 */
using UnityEngine;
using UnityEngine.UI;

public class SplashFading : MonoBehaviour {

	GameObject fade;
	Image fadeImage;
	float alpha = 1;

	bool fadingBack;

	void Awake () {
		fade = GameObject.Find("Fade");
	}

	void Update () {
		if (fadingBack == false) {
			fadeImage = fade.GetComponent<Image> ();
			fadeImage.color = new Color (255, 255, 255, alpha);

			if (alpha > 0) {
				alpha -= Time.deltaTime / 1;
			}
		}
		if (fadingBack == true) {
			fadeImage = fade.GetComponent<Image>();
			fadeImage.color = new Color(255,255,255,alpha);

			if(alpha<1){
				alpha += Time.deltaTime / 2;
			}else{
				LoadingScreen.lvl = "MainMenu";
				Application.LoadLevel("Loading");
			}
		}

	}

	void fadeOut(){
		fadingBack = true;
	}

}
