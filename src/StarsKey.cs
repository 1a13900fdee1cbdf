/*
 * Pickup that sends KeyCount or StarsCount to MainControlGame on player contact, then destroys
 * itself; a key already collected destroys itself at Start.
 */
using UnityEngine;

public class StarsKey : MonoBehaviour {
	
	public GameObject MainC;
	public bool isKey;
	public bool isStar;
	
	// Use this for initialization
	void Start () {
		MainC = GameObject.Find ("MainControlGame");
		
		if(isKey && UIAllCounters.haveKey==true)
		 {
		 Destroy(gameObject);
		 }
	
	}
	
	 void OnTriggerEnter(Collider other){ 
		if(other.tag == "Player"){
	 	if(isKey==true){
         MainC.SendMessage("KeyCount");
        }
         if(isStar==true){
         MainC.SendMessage("StarsCount");
         }
        }
        Destroy(gameObject);
     }
}
