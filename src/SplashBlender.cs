/*
 * Runs a timed splash on the black "Fade" image: the image clears over about one second, then
 * darkens and loads the next scene once it is fully opaque. Because elapsed keeps growing,
 * fadingBack is set again on every frame after the first 3 seconds and never returns to false.
 */
using UnityEngine;
using UnityEngine.UI;

public class SplashBlender : MonoBehaviour {

	GameObject fade;
	Image fadeImage;
	float alpha = 1;
	
	bool fadingBack;

	float elapsed;

	void Awake () {
		fade = GameObject.Find("Fade");
	}
	
	void Update () {
		// After 3 seconds the screen fades back in over about 2 seconds, then loads
		// SelteBexSplash.
		elapsed += Time.deltaTime;
		if (elapsed > 3) {
			fadingBack = true;
		}
		if (fadingBack == false) {
			fadeImage = fade.GetComponent<Image> ();
			fadeImage.color = new Color (0, 0, 0, alpha);
			
			if (alpha > 0) {
				alpha -= Time.deltaTime / 1;
			}
		}
		if (fadingBack == true) {
			fadeImage = fade.GetComponent<Image>();
			fadeImage.color = new Color(0,0,0,alpha);
			
			if(alpha<1){
				alpha += Time.deltaTime / 2;
			}else{
				Application.LoadLevel("SelteBexSplash");
			}
		}
		
	}
}
