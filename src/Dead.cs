/*
 * Handles the Killed message, as Kill sends it: spawns six body-part prefabs at the player's pose
 * and a downward-looking DeadCam six units above, plays the death clip, disables the collider,
 * hides the graphics, sets isDead and deactivates objects tagged MainCamera.
 */
using UnityEngine;
public class Dead : MonoBehaviour {
    public GameObject ArmR;
    public GameObject ArmL;
    public GameObject LegR;
    public GameObject LegL;
    public GameObject Head;
    public GameObject Body;
	public GameObject DeadCam;
	public AudioClip dead;
	GameObject graphics;
	GameObject[] mainCam;
	public bool isDead;

	void Start () {
		graphics = GameObject.Find ("GraphicsCharacter");
	}
	
	void Update () {
	
	}
    void Killed()
	{
		// Cameras are collected before DeadCam is spawned, so DeadCam is not among those switched
		// off.
		mainCam = GameObject.FindGameObjectsWithTag("MainCamera");
		        
        Instantiate(ArmR, transform.position, transform.rotation);
        Instantiate(ArmL, transform.position, transform.rotation);
        Instantiate(LegR, transform.position, transform.rotation);
        Instantiate(LegL, transform.position, transform.rotation);
        Instantiate(Head, transform.position, transform.rotation);
        Instantiate(Body, transform.position, transform.rotation);
		Instantiate (DeadCam, new Vector3(transform.position.x, transform.position.y+6f, transform.position.z), Quaternion.Euler(90,0,0));
		
		GetComponent<AudioSource>().PlayOneShot(dead);
		GetComponent<CapsuleCollider>().enabled=false;
		graphics.SetActive(false);
		isDead = true;
		for(int i=0; i<mainCam.Length; i++){
		mainCam[i].SetActive(false);
		}
		
    }
}
