// Stand-in for Unity's Standard Assets CrossPlatformInputManager: hands on to Input.
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		public static float GetAxis(string name) => Input.GetAxis(name);

		public static bool GetButtonDown(string name) => Input.GetButtonDown(name);
	}
}
