/*
 * Runs a repeating hazard cycle of about three seconds spinning with the killer object active,
 * then a one-second pause with it hidden, audio stopped and the angle reset. The gear sound plays
 * once per cycle.
 */
using UnityEngine;
using System.Collections;

public class BigGear : MonoBehaviour {
public AudioClip gearSound;
	public float startTime = 0F;
	public float endTime = 0F;
	public GameObject killer;
	public bool canPlay=true;
	// Use this for initialization
	void Start () {
	startTime = Time.time;
	endTime = Time.time + 3;
	}
	
	// Update is called once per frame
	void Update () {
	if(Time.time>startTime){
	killer.SetActive(true);
	// Rotation is 4 degrees per frame, not per second, so spin speed follows frame rate.
	transform.Rotate(new Vector3(0, 0, 1) * 4, Space.Self);
	}
	if(Time.time>endTime)
	{
	StartCoroutine("Wait");
	GetComponent<AudioSource>().Stop();
	killer.SetActive(false);
	startTime = Time.time + 1;
	endTime = Time.time + 4;
	transform.localEulerAngles = new Vector3(0, 0, 12); 
	}
	if(canPlay==true){
           GetComponent<AudioSource>().PlayOneShot(gearSound);
           canPlay=false;
           }
	}
	  IEnumerator Wait() {
        yield return new WaitForSeconds(1F);
        canPlay = true;
    }
}
