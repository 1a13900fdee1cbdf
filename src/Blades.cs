/*
 * Moves the object between its start position and objB's position, each leg taking speed seconds,
 * after a start delay and a two-second pause before every leg. Before each leg the loop sets
 * canPlay so Update plays the blade sound once, and the audio is stopped after the leg.
 */
using UnityEngine;
using System.Collections;

public class Blades : MonoBehaviour {
 	public GameObject objB;
 	Vector3 pointB;
    public float speed = 0F;
    public float start = 0F;
     public AudioClip bladeSound;
     bool canPlay;
 
    IEnumerator Start() {
    Vector3 pointB = objB.transform.position;
	Vector3 pointA = transform.position;
	yield return new WaitForSeconds(start); 
        while (true) {
	        yield return new WaitForSeconds(2);
	        canPlay=true;
            yield return StartCoroutine(MoveObject(transform, pointA, pointB, speed));
            GetComponent<AudioSource>().Stop();
            yield return new WaitForSeconds(2);
            canPlay = true;
            yield return StartCoroutine(MoveObject(transform, pointB, pointA, speed));
        	GetComponent<AudioSource>().Stop();
        }
    }
 
    IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
        float i = 0.0f;
        // time is a duration: with speed 2, rate is 0.5, so i passes 1 after about two seconds and
        // Lerp clamps the last step to endPos.
        float rate = 1.0f/time;
        
            while (i < 1.0f) {
            i += Time.deltaTime * rate;
            thisTransform.position = Vector3.Lerp(startPos, endPos, i);
            yield return null; 
        }
   
}
    void Update () {
	if(canPlay==true){
           GetComponent<AudioSource>().PlayOneShot(bladeSound);
           canPlay=false;
           }
}
    
}
