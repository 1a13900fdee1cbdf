/*
 * Moves the object along world forward at Speed units per second.
 */
using UnityEngine;

public class MoveForward : MonoBehaviour {
	
	public float Speed;
	void Update () {
			transform.position += Vector3.forward * Time.deltaTime * Speed;
	}
	
}
