/*
 * Floats the object up by height and back down forever, each leg taking speed seconds, between
 * positions captured once at start.
 */
using UnityEngine;
using System.Collections;

public class Leitate : MonoBehaviour {
 	public float speed = 0F;
	public float height = 0F;
  
    public IEnumerator Start() {
		
		Vector3 pointA = transform.position;
		Vector3 pointB = new Vector3(transform.position.x, transform.position.y + height, transform.position.z);
        while (true) {
            yield return StartCoroutine(MoveObject(transform, pointA, pointB, speed));
            yield return StartCoroutine(MoveObject(transform, pointB, pointA, speed));
        }
    }
 
    public IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
        float i = 0.0f;
        // With speed 2, rate is 0.5, so i reaches 1 after roughly two seconds; Lerp clamps any
        // overshoot to endPos.
        float rate = 1.0f/time;
        while (i < 1.0f) {
            i += Time.deltaTime * rate;
            thisTransform.position = Vector3.Lerp(startPos, endPos, i);
            yield return null;
        }
    }
}
