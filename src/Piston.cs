/*
 * Moves this object back and forth forever between its start position and objB's position, with a
 * sound on each stroke and a spark at objB on arrival. Both points are captured once in Start, so
 * later moves of objB are ignored.
 */
using UnityEngine;
using System.Collections;

public class Piston : MonoBehaviour {

	public GameObject objB;

	public float speedA;
	public float speedB;

	public AudioClip pisBack;
	public AudioClip pisGo;
	
	public GameObject Spark;
	GameObject spark;

	public IEnumerator Start() {
		Vector3 pointA = transform.position;
		Vector3 pointB = objB.transform.position;
		while (true) {
			GetComponent<AudioSource>().Stop();
			GetComponent<AudioSource>().PlayOneShot(pisBack);
			yield return StartCoroutine(MoveObject(transform, pointA, pointB, speedA));
			GetComponent<AudioSource>().Stop();
			spark = Instantiate(Spark, objB.transform.position, objB.transform.rotation) as GameObject;
			Destroy (spark, .3f);
			GetComponent<AudioSource>().PlayOneShot(pisGo);
			yield return StartCoroutine(MoveObject(transform, pointB, pointA, speedB));
		}
	}
	
	public IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
		float i = 0.0f;
		// speedA and speedB are durations. With a time of 2, rate is 0.5 and i reaches 1 after
		// about 2 seconds. An overshoot past 1 is clamped by Vector3.Lerp to endPos.
		float rate = 1.0f/time;
		while (i < 1.0f) {
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
	
}
