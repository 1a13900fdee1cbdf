/*
 * Lowers the object 0.1 units every frame and disables itself after about four seconds, timed with
 * realtimeSinceStartup so the time scale does not affect when it stops.
 */
using UnityEngine;

public class MoveDown : MonoBehaviour {
	private float m_LastRealTime;
	private float elapsed;
	
	private bool ignoreTimescale = true;
	
	void Start ()
	{
		m_LastRealTime = Time.realtimeSinceStartup;
	}
	
	 void Update () 
	 {
		float deltaTime = Time.deltaTime;
		if (ignoreTimescale)
		{
            deltaTime = Time.realtimeSinceStartup - m_LastRealTime;
            m_LastRealTime = Time.realtimeSinceStartup;    
		}
		       
         transform.position = new Vector3 (transform.position.x,transform.position.y - 0.1f,transform.position.z);
         
	 elapsed += 1f * deltaTime;
		if(elapsed > 4){
		GetComponent<MoveDown>().enabled = false;
		}
	 }
	}
