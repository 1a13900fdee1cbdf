using UnityEngine;

public class Plataforms : MonoBehaviour {

	bool rotatingD;
	bool rotatingU;
	bool canStart;

	bool canPlay = true;
	bool countingDown = true;

	public AudioClip plataformD;
	public AudioClip plataformU;
	public AudioClip plataformD2;
	public AudioClip plataformU2;

	public float timeStart;

	public float fb;

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// timeStart counts down once. After it runs out, UpDown is called a single time to start the
	/// repeating tilt cycle.
	/// </summary>
	void Update () {
		if (countingDown) {
			timeStart -= Time.deltaTime;
			if(timeStart < 0){
				canStart = true;
				countingDown = false;
			}
		}
		if (canStart) {
			UpDown();
			canStart = false;		
		}
		Up ();
		Down ();
	}
	void Down(){
		if (rotatingD) {
			transform.Rotate (5 * Time.deltaTime * 10, 0, 0, Space.Self);
			if(canPlay){
				GetComponent<AudioSource>().PlayOneShot(plataformD);
				canPlay = false;
			}
		}
		// The tilt-down ends when the x angle wraps to 355 or above. The angle is then snapped to
		// 359 once, and canPlay is reset so the next move can play its sound again.
		if (rotatingD && transform.localEulerAngles.x >= 355 && !rotatingU) {
			canPlay = true;
			rotatingD = false;
			transform.localEulerAngles = new Vector3(359,fb,0);
			GetComponent<AudioSource>().Stop();
			GetComponent<AudioSource>().PlayOneShot(plataformD2);
		}
	}
	void Up(){
		if (rotatingU) {
			transform.Rotate (-5 * Time.deltaTime * 10, 0, 0, Space.Self);
			if(canPlay){
				GetComponent<AudioSource>().PlayOneShot(plataformU);
				canPlay = false;
			}
		}
		// Unity reports x in the range 0 to 360. This branch only acts on angles above 10, so the
		// near-zero rest angle is skipped. The tilt-up stops at 271 or below and snaps to 270 once.
		if (transform.localEulerAngles.x  > 10 ) {
			if(rotatingU && transform.localEulerAngles.x <= 271 && !rotatingD){
				canPlay = true;
				rotatingU = false;
				transform.localEulerAngles = new Vector3(270,fb,0);
				GetComponent<AudioSource>().Stop();
				GetComponent<AudioSource>().PlayOneShot(plataformU2);
			}
		}

	}
	void DownBool(){
		rotatingD =true;
	}
	void UpBool(){
		rotatingU = true;
	}
	/// <summary>
	/// Tilts down every 5 seconds and tilts up 2 seconds after each tilt-down.
	/// </summary>
	void UpDown () {	
		InvokeRepeating ("DownBool",0,5);
		InvokeRepeating ("UpBool",2,5);
	}
}
