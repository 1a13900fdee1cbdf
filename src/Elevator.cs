/*
 * Player trigger that, in lock mode, opens the elevator door only if UIAllCounters.haveKey is set,
 * or in button mode closes it and enables MoveDown; each destroys the trigger after acting.
 */
using UnityEngine;

public class Elevator : MonoBehaviour {
	public bool isButton;
	public bool isLock;
	public GameObject elevator;
	
	void Lock (){
	if(UIAllCounters.haveKey==true){
	elevator.GetComponent<Animation>().Play("OpenDoor");
	Destroy(gameObject);
	}
	}
	    
	void Button ()
	 {
	 elevator.GetComponent<Animation>().Play("CloseDoor");
	 elevator.GetComponent<MoveDown>().enabled = true;
     Destroy(gameObject);
     }
   
   
   void OnTriggerEnter(Collider other){ 
		if(other.tag == "Player") {
		 if(isButton==true){
	      Button();
	      }
	     
	     if(isLock==true){
	     Lock();
	     }
	    }   
  }
}
