// Stand-in for Unity's Standard Assets SimpleMouseRotator: turns its object about y by the Mouse X axis, a
// degree a unit, while enabled.
using UnityEngine;

public class SimpleMouseRotator : MonoBehaviour
{
	void Update()
	{
		transform.Rotate(0, Input.GetAxis("Mouse X"), 0, Space.Self);
	}
}
