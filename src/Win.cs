/*
 * On player entry, enables the WinCamera camera, sets sWin on MainControlGame's UIControllerGame,
 * deactivates every object tagged MainCamera and destroys itself so it acts once.
 */
using UnityEngine;

public class Win : MonoBehaviour {
	GameObject MainC;
	GameObject[] mainCam;
	GameObject cam;
	GameObject player;
	// Use this for initialization
	void Start () {
		MainC = GameObject.Find ("MainControlGame");
		cam = GameObject.Find ("WinCamera");
	}
	
	
	    void OnTriggerEnter(Collider other) {
        if (other.tag == "Player") 
		{
		mainCam = GameObject.FindGameObjectsWithTag("MainCamera");
			cam.GetComponent<Camera>().enabled = true;
			MainC.GetComponent<UIControllerGame>().sWin = true;
			for(int i=0; i<mainCam.Length; i++){
			mainCam[i].SetActive(false);
			}
			Destroy(gameObject);
			}
		}
}
