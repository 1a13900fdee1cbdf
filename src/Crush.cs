/*
 * Runs a looping crush sequence over three objects: after a one-second delay, obj1, obj2 and obj3
 * slide in turn to their destination markers, then return in reverse order, obj3 first. Each leg
 * takes speed seconds; canPlay is re-armed before every leg so Update plays the sound once, and
 * the AudioSource is stopped after it. The three MoveObject coroutines are identical linear moves.
 */
using UnityEngine;
using System.Collections;

public class Crush : MonoBehaviour {
 	public GameObject obj1;
 	public GameObject obj1Dest;
 	Vector3 obj1pointB;
    public GameObject obj2;
 	public GameObject obj2Dest;
 	Vector3 obj2pointB;
 	public GameObject obj3;
 	public GameObject obj3Dest;
 	Vector3 obj3pointB;
    public float speed = 0F;
    public AudioClip sound;
    bool canPlay;
 
    IEnumerator Start() {
    // Start and end points are captured once here, so later moving the objects or their Dest
    // markers does not change the paths.
    Vector3 obj1pointB = obj1Dest.transform.position;
	Vector3 obj1pointA = obj1.transform.position;
	
    Vector3 obj2pointB = obj2Dest.transform.position;
	Vector3 obj2pointA = obj2.transform.position;
	
	Vector3 obj3pointB = obj3Dest.transform.position;
	Vector3 obj3pointA = obj3.transform.position;
    
	yield return new WaitForSeconds (1f);
        while (true) {
	        GetComponent<AudioSource>().Stop();
	        yield return new WaitForSeconds (1f);
	        canPlay=true;
            yield return StartCoroutine(MoveObject1(obj1.transform, obj1pointA, obj1pointB, speed));
            GetComponent<AudioSource>().Stop();
            
            yield return new WaitForSeconds (1f);
            canPlay=true;
            yield return StartCoroutine(MoveObject2(obj2.transform, obj2pointA, obj2pointB, speed));
            GetComponent<AudioSource>().Stop();
            
            yield return new WaitForSeconds (1f);
            canPlay=true;
            yield return StartCoroutine(MoveObject3(obj3.transform, obj3pointA, obj3pointB, speed));
            GetComponent<AudioSource>().Stop();
            yield return new WaitForSeconds (1f);
            canPlay=true;
            yield return StartCoroutine(MoveObject3(obj3.transform, obj3pointB, obj3pointA, speed));
            GetComponent<AudioSource>().Stop();
            // Only one frame separates the return legs, unlike the one-second pauses between
            // outgoing legs.
            yield return null;
            
            canPlay=true;
            yield return StartCoroutine(MoveObject2(obj2.transform, obj2pointB, obj2pointA, speed));
            GetComponent<AudioSource>().Stop();
            yield return null;
            canPlay=true;
            yield return StartCoroutine(MoveObject1(obj1.transform, obj1pointB, obj1pointA, speed));
            GetComponent<AudioSource>().Stop();
        }
    }
 
     IEnumerator MoveObject1(Transform ob1, Vector3 startPos, Vector3 endPos, float time) {
        float i = 0.0f;
        // time is the leg duration: with speed 0.5, rate is 2 and i passes 1 after about half a
        // second, with Lerp clamping onto endPos; speed 0 gives an infinite rate, so the move
        // snaps there in one frame.
        float rate = 1.0f/time;
        while (i < 1.0f) {
            i += Time.deltaTime * rate;
            ob1.position = Vector3.Lerp(startPos, endPos, i); 
            yield return null;
        }
    }
    
    IEnumerator MoveObject2(Transform ob2, Vector3 startPos, Vector3 endPos, float time) {
        float i = 0.0f;
        float rate = 1.0f/time;
        while (i < 1.0f) {
            i += Time.deltaTime * rate;
            ob2.position = Vector3.Lerp(startPos, endPos, i);
            yield return null;
        }
    }
    
     IEnumerator MoveObject3(Transform ob3, Vector3 startPos, Vector3 endPos, float time) {
        float i = 0.0f;
        float rate = 1.0f/time;
        while (i < 1.0f) {
            i += Time.deltaTime * rate;
            ob3.position = Vector3.Lerp(startPos, endPos, i);
            yield return null;
        }
    }
    
     /// <summary>
     /// Start sets canPlay just before each leg, so the clip starts once as that leg begins and is
     /// then disarmed.
     /// </summary>
     void Update () {
	if(canPlay==true){
           GetComponent<AudioSource>().PlayOneShot(sound);
           canPlay=false;
           }
}
}
