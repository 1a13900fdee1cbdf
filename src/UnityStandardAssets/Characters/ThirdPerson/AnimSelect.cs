/*
 * Answers the thirdOff and thirdOn messages, as Roll sends them, by disabling or re-enabling the
 * ThirdPersonCharacter and ThirdPersonUserControl components found on this object at Start.
 */
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;
namespace UnityStandardAssets.Characters.ThirdPerson
{
public class AnimSelect : MonoBehaviour {
    ThirdPersonCharacter thirdChar;
    ThirdPersonUserControl thirdUser;
	// Use this for initialization
	void Start () {
            thirdChar = gameObject.GetComponent<ThirdPersonCharacter>();
            thirdUser = gameObject.GetComponent<ThirdPersonUserControl>();
        }
	
		void thirdOff (){
			thirdChar.enabled = false;
			thirdUser.enabled = false;
		}
      
        void thirdOn (){
			thirdChar.enabled = true;
			thirdUser.enabled = true;
		}
        	
}
}
