using UnityEngine;

public class Cheats : MonoBehaviour {

	GameObject Walls;

	// Use this for initialization
	void Start () {
		Walls = GameObject.Find ("Walls");
	}
	
	// Update is called once per frame
	void Update () {
		// All five keys must be held at the same time. Holding them hides the object named Walls.
		if(Input.GetKey("s") && Input.GetKey("h") && Input.GetKey("i") && Input.GetKey("o") && Input.GetKey("4") ){
			Walls.SetActive(false);
		}
	}
}
