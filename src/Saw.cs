/*
 * Slides this object between the positions of pA and pB and pauses one second at each end, with an
 * extra second at startup. Setting canPlay lets Update start the saw sound once per stroke, and
 * the sound stops on arrival. MoveObject interpolates over speed seconds, so a larger speed means
 * a slower stroke.
 */
using UnityEngine;
using System.Collections;

public class Saw : MonoBehaviour {

	public GameObject pA;
	public GameObject pB;
	Vector3 pointA;
	Vector3 pointB;
	
	public float speed;
	
	bool canPlay;
	
	public AudioClip sawSound;

	IEnumerator Start() {
		Vector3 pointA = pA.transform.position;
		Vector3 pointB = pB.transform.position;
		yield return new WaitForSeconds(1);
		while (true) {
			yield return new WaitForSeconds(1);
			canPlay = true;
			yield return StartCoroutine(MoveObject(this.transform, pointA, pointB, speed));
			GetComponent<AudioSource>().Stop();
			yield return new WaitForSeconds(1);
			canPlay = true;
			yield return StartCoroutine(MoveObject(this.transform, pointB, pointA, speed));
			GetComponent<AudioSource>().Stop();
		}
	}
	
	IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
		float i = 0.0f;
		float rate = 1.0f/time;
		while (i < 1.0f) {
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
	void Update () {
		if(canPlay){
			GetComponent<AudioSource>().PlayOneShot(sawSound);
			canPlay = false;
		}
	}
}
