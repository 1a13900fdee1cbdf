/*
 * Spawns the Shi prefab for stored "ShiLyn" 0, or Lyn for 1, at the "CharacterSpawn" object when
 * the scene wakes. Any other stored value spawns nothing.
 */
using UnityEngine;

public class SummonCharacter : MonoBehaviour {

	public GameObject Shi;
	public GameObject Lyn;
	
	GameObject charSpawn;
	
	void Awake (){
		charSpawn = GameObject.Find("CharacterSpawn");
		if (PlayerPrefs.GetInt ("ShiLyn") == 0) {
			Instantiate(Shi,charSpawn.transform.position,charSpawn.transform.rotation);
		}
		if (PlayerPrefs.GetInt ("ShiLyn") == 1) {
			Instantiate(Lyn,charSpawn.transform.position,charSpawn.transform.rotation);
		}
	}
}
