using UnityEngine;
using UnityEngine.UI;

public class FadeOut : MonoBehaviour {

	GameObject fade;
	Image fc;
	float i = 1;

	bool fb;

	/// <summary>
	/// Needs a scene object named Fade. Find returns null if it is missing.
	/// </summary>
	void Awake () {
		fade = GameObject.Find("Fade");
	}
	
	// Update is called once per frame
	void Update () {
		if (fb == false) {
				fc = fade.GetComponent<Image> ();
				fc.color = new Color (0, 0, 0, i);

				// Fades from black to clear over about 1 second. The image is then scaled to zero
				// so it stops covering the UI.
				if (i > 0) {
					i -= Time.deltaTime / 1;
				} else {
					fade.GetComponent<RectTransform> ().localScale = new Vector3 (0, 0, 1);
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
	/// <summary>
	/// Starts fading back to black over about 1 second, with the image scaled back up to cover the UI.
	/// Nothing here loads a scene afterwards.
	/// </summary>
	public void fadeNow(){
		fb = true;
		fade.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
	}
}
