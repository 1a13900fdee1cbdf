using UnityEngine;

public class Rotate : MonoBehaviour {

	public float speed = 1;
	public bool invers;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Rotation is applied per frame, not per second, so the real spin rate depends on the
		// frame rate.
		if (!invers) {
			transform.Rotate (new Vector3 (0, 0, -1) * speed, Space.Self);
		} else {
			transform.Rotate (new Vector3 (0, 0, 1) * speed, Space.Self);
		}
	}
}
