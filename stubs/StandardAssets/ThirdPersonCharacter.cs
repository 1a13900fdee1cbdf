// Stand-in for Unity's Standard Assets ThirdPersonCharacter: moves and turns its object itself, with no
// animation or physics.
using System;
using UnityEngine;

namespace UnityStandardAssets.Characters.ThirdPerson
{
	public class ThirdPersonCharacter : MonoBehaviour
	{
		const float WalkSpeed = 2, TurnSpeed = 360, JumpSpeed = 4, Gravity = 9.81f;
		bool jumping;
		float rise, ground;

		/// <summary>Walks along move (at most length 1), half as fast crouching, turning to face it; a jump lifts and lands.</summary>
		public void Move(Vector3 move, bool crouch, bool jump)
		{
			if (GetComponent<Rigidbody>().isKinematic || !GetComponent<Animator>().enabled)
				return;
			if (move.magnitude > 1)
				move = move.normalized;
			float step = Time.deltaTime;
			transform.position += move * (crouch ? WalkSpeed / 2 : WalkSpeed) * step;
			if (move.magnitude > 0)
			{
				Vector3 f = transform.forward;
				double turn = (Math.Atan2(move.x, move.z) - Math.Atan2(f.x, f.z)) * 180 / Math.PI;
				turn = (turn % 360 + 540) % 360 - 180;
				transform.Rotate(0, (float)Math.Clamp(turn, -TurnSpeed * step, TurnSpeed * step), 0, Space.Self);
			}
			if (jump && !jumping)
			{
				jumping = true;
				rise = JumpSpeed;
				ground = transform.position.y;
			}
			if (jumping)
			{
				Vector3 p = transform.position;
				p.y += rise * step;
				rise -= Gravity * step;
				jumping = p.y > ground;
				if (!jumping)
					p.y = ground;
				transform.position = p;
			}
		}
	}
}
