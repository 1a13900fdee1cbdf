/*
 * Spawns a copy of mMenu at this object's pose at once and every 7.46 seconds.
 */
using UnityEngine;

public class MainMenuMaze : MonoBehaviour {

	public GameObject mMenu;

	// Use this for initialization
	void Start () {
		InvokeRepeating ("MoveMenu",0,7.46f);
	}
	
	void MoveMenu () {
		Instantiate (mMenu, transform.position, transform.rotation);
	}
}
