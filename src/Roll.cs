/*
 * Rolling moves the character straight to objB's position over speed seconds with normal control
 * suspended: it sends thirdOff, disables StepSounds and loads the Extras animator controller, then
 * restores control, step sounds and ThirdPersonAnimatorController.
 */
using UnityEngine;
using System.Collections;

public class Roll : MonoBehaviour {

	Animator animator;
	public GameObject objB;
	public float speed = 1.0F;
	// Use this for initialization
	void Start () {
		animator = gameObject.GetComponent<Animator>();
	}
	
	public IEnumerator Rolling () {
			Vector3 pointA = transform.position;
			Vector3 pointB = objB.transform.position;
			
			gameObject.SendMessage("thirdOff");
			gameObject.GetComponent<StepSounds>().enabled = false;
			RuntimeAnimatorController ac = Resources.Load ("Extras") as RuntimeAnimatorController;
			animator.runtimeAnimatorController = ac;
			// Yielding the loaded controller waits one frame, giving the animator a frame with it
			// before the move starts.
			yield return ac;
			
			 yield return StartCoroutine(MoveObject(transform, pointA, pointB, speed));
			gameObject.SendMessage("thirdOn");
			gameObject.GetComponent<StepSounds>().enabled = true;
			ac = Resources.Load ("ThirdPersonAnimatorController") as RuntimeAnimatorController;
			animator.runtimeAnimatorController = ac;
			yield return ac;
			
        }
	
     public IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
        float i = 0.0f;
        float rate = 1.0f/time;
        while (i < 1.0f) {
            i += Time.deltaTime * rate;
            thisTransform.position = Vector3.Lerp(startPos, endPos, i);
            yield return null;
        }
    }
        
    
}
