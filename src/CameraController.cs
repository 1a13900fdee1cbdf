/*
 * While the player's Dead component says alive, applies each frame the camera mode saved in
 * PlayerPrefs as CamType: 0 is third person with mouse rotation off, 1 third person with it on, 2
 * first person with the character graphics hidden. Other values change nothing.
 */
using UnityEngine;

public class CameraController : MonoBehaviour 
{
	GameObject camTP;
	GameObject camFP;
	GameObject camRotator;
	GameObject graphics;
	
	void Start () {
		graphics = GameObject.Find ("GraphicsCharacter");
		camFP = GameObject.Find ("CameraFP");
		camTP = GameObject.Find ("CamerasTP");
		camRotator = GameObject.Find ("Cameras");
	}
	
	void Update ()
    {
		// After Dead.Killed sets isDead, the cameras are left as it set them.
		if(GetComponent<Dead>().isDead==false){
	if( PlayerPrefs.GetInt("CamType")==0)
	{
		camTP.GetComponent<Camera>().enabled = true;
		camRotator.GetComponent<SimpleMouseRotator>().enabled = false;
		camFP.GetComponent<Camera>().enabled = false;
		graphics.SetActive(true);
	}
	if( PlayerPrefs.GetInt("CamType")==1)
	{
		camTP.GetComponent<Camera>().enabled = true;
		camRotator.GetComponent<SimpleMouseRotator>().enabled = true;
		camFP.GetComponent<Camera>().enabled = false;
		graphics.SetActive(true);
	}
	
	if( PlayerPrefs.GetInt("CamType")==2)
	{
		camTP.GetComponent<Camera>().enabled = false;
		camRotator.GetComponent<SimpleMouseRotator>().enabled = false;
		camFP.GetComponent<Camera>().enabled = true;
		graphics.SetActive(false);
	}
		}
	}
}
