using UnityEngine;
using UnityEngine.UI;

public class SplashBlender : MonoBehaviour {

	GameObject fade;
	Image fc;
	float i = 1;
	
	bool fb;

	float b;

	void Awake () {
		fade = GameObject.Find("Fade");
	}
	
	void Update () {
		// After 3 seconds the screen fades back in over about 2 seconds, then loads
		// SelteBexSplash.
		b += Time.deltaTime;
		if (b > 3) {
			fb = true;
		}
		if (fb == false) {
			fc = fade.GetComponent<Image> ();
			fc.color = new Color (0, 0, 0, i);
			
			if (i > 0) {
				i -= Time.deltaTime / 1;
			}
		}
		if (fb == true) {
			fc = fade.GetComponent<Image>();
			fc.color = new Color(0,0,0,i);
			
			if(i<1){
				i += Time.deltaTime / 2;
			}else{
				Application.LoadLevel("SelteBexSplash");
			}
		}
		
	}
}
