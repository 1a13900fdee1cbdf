using UnityEngine;
using UnityEngine.UI;

public class FadeOut : MonoBehaviour {

	GameObject fade;
	Image fadeImage;
	float alpha = 1;

	bool fadingBack;

	/// <summary>
	/// Needs a scene object named Fade. Find returns null if it is missing.
	/// </summary>
	void Awake () {
		fade = GameObject.Find("Fade");
	}
	
	// Update is called once per frame
	void Update () {
		if (fadingBack == false) {
				fadeImage = fade.GetComponent<Image> ();
				fadeImage.color = new Color (0, 0, 0, alpha);

				// Fades from black to clear over about 1 second. The image is then scaled to zero
				// so it stops covering the UI.
				if (alpha > 0) {
					alpha -= Time.deltaTime / 1;
				} else {
					fade.GetComponent<RectTransform> ().localScale = new Vector3 (0, 0, 1);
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
	/// <summary>
	/// Starts fading back to black over about 1 second, with the image scaled back up to cover the UI.
	/// Nothing here loads a scene afterwards.
	/// </summary>
	public void fadeNow(){
		fadingBack = true;
		fade.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
	}
}
