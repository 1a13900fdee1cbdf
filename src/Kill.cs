/*
 * On player contact, sends Killed to the player and DeathCount to the MainControlGame object found
 * at Start.
 */
using UnityEngine;

public class Kill : MonoBehaviour {
	public GameObject MainC;
	
	// Use this for initialization
	void Start () {
		MainC = GameObject.Find ("MainControlGame");
	}
	
	 void OnTriggerEnter(Collider other){ 
		if(other.tag == "Player"){
	      other.SendMessage("Killed");
	      MainC.SendMessage("DeathCount");
        }

     }
}
