/*
 * Rides Plateform-tagged objects by parenting to them during contact; touching anything else or
 * leaving contact clears the parent.
 */
using UnityEngine;

public class MovingP : MonoBehaviour {
	void OnCollisionStay(Collision hit){
	if(hit.gameObject.tag == "Plateform"){
		transform.parent=hit.transform;
		}else{
		transform.parent=null;
		}
        }
        
void OnCollisionExit(Collision other) {
	                transform.parent=null; 
	                }
}
