/*
 * Each frame sets n_Air from a downward raycast, true while it hits ground, then handles W:
 * grounded and sneaking with C adds 1 unit per second forward, airborne adds 2, and grounded
 * without sneaking plays steps. Left shift switches to slower walk steps.
 */
using UnityEngine;

public class StepSounds : MonoBehaviour {
	        public bool n_Air;
		private bool land;
		private bool isRun=true;
		private bool isSneak;
		private bool canRoll;
        public AudioClip RunSteps;
        public AudioClip WalkSteps;
        public AudioClip Land;
		private float stepsTime;
	
    void Update () {
        CheckGroundStatus();
		if(isSneak==true && n_Air==true && Input.GetKey("w")){
		transform.position += transform.forward * Time.deltaTime * 1;
		}		

 		if(n_Air==false && Input.GetKey("w")){
		transform.position += transform.forward * Time.deltaTime * 2;
		}
		
		if (n_Air==true && Input.GetKey("w") && isSneak==false){
			playSteps();
		}
		if (Input.GetKeyDown("left shift")){
			isRun = false;
			}
		if (Input.GetKeyUp("left shift")){
			isRun= true;
			}
		if(Input.GetKeyDown("c")){
		   isSneak = true;
		   }
		if(Input.GetKeyUp("c")){
		   isSneak = false;
		   }
	
	}
	    
         void playSteps () {    
        // stepsTime throttles steps: a run step blocks the next for 0.3 s, a walk step for 0.6 s.
        if (Time.time > stepsTime) {
        	if(isRun==true){
            stepsTime = Time.time + 0.3f;
            GetComponent<AudioSource>().PlayOneShot(RunSteps);
            }
            if(isRun==false){
            stepsTime = Time.time + 0.6f;
            GetComponent<AudioSource>().PlayOneShot(WalkSteps);
			}
        }
    }


	   void CheckGroundStatus () {
	
	RaycastHit hit;

	
	// The ray starts 0.1 above the pivot and reaches 0.5 down; land makes the Land clip play once
	// on the first grounded frame after airtime.
	if (Physics.Raycast(transform.position + Vector3.up * 0.1f, Vector3.down, out hit, 0.5f)) {
		n_Air = true;
		if(land==true)
		{
            GetComponent<AudioSource>().PlayOneShot(Land);
            land=false;
		}				
	}
	else {
		n_Air = false;
		land=true;
	}
}  
        
}
