/*
 * Tracks a level run for the HUD: elapsed time, deaths, collected stars and the key. deathN and
 * haveKey are static, so they outlive scene reloads and are cleared by CharMainMenu and
 * UIControllerGame. The private count methods take no arguments and are reached by name. Update
 * writes the counters to the texts and reveals icons by scaling them up.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIAllCounters : MonoBehaviour {

	public static int deathN = 0;
	Text TimeT;
	public float timeN;
	Text DeathT;
	public int stars;
	public static bool haveKey;

	RectTransform s1,s2,s3,keyIcon;

	public AudioClip pick;

	// Use this for initialization
	void Start () {

		TimeT = GameObject.Find ("Timmer").GetComponent<Text> ();
		DeathT = GameObject.Find ("DeathsCount").GetComponent<Text> ();

		s1 = GameObject.Find ("Stars 1").GetComponent<RectTransform> ();
		s2 = GameObject.Find ("Stars 2").GetComponent<RectTransform> ();
		s3 = GameObject.Find ("Stars 3").GetComponent<RectTransform> ();
		keyIcon = GameObject.Find ("HaveKey").GetComponent<RectTransform> ();
	}
	
	// Update is called once per frame
	void Update () {
		// The text is written before the increment, so it shows the previous frame's time
		// truncated to whole seconds; 12.9 shows 12.
		TimeT.text = "" + (int)timeN;
		timeN += 1 * Time.deltaTime;

		DeathT.text = "x " + deathN;

		ShowSK ();
	}
	void DeathCount(){
		deathN ++;
	}
	void StarsCount(){
		stars++;
		GetComponent<AudioSource>().PlayOneShot(pick);
	}
	void KeyCount(){
		haveKey = true;
		GetComponent<AudioSource>().PlayOneShot(pick);
	}
	void ShowSK(){
		if (haveKey) {
			keyIcon.transform.localScale = new Vector3 (1, 1, 1);
		}
		// Icons fill cumulatively, so 2 stars scales s1 and s2. Nothing here hides them again.
		if (stars > 0) {
			s1.transform.localScale = new Vector3 (1, 1, 1);
			if (stars > 1) {
				s2.transform.localScale = new Vector3 (1, 1, 1);
				if (stars > 2) {
					s3.transform.localScale = new Vector3 (1, 1, 1);
				}
			}
		}
	}
}
