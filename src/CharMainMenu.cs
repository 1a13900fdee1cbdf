/*
 * Shows a preview of the character picked in the stored "ShiLyn" preference at the "CharPosition"
 * object and lets a button swap it. Start resets the static key and death counters in
 * UIAllCounters, then spawns Shi for value 0 or Lyn for 1. ShiLyn writes the flipped value through
 * SaveLoadData before changeChar reads it back, destroys the old clone and spawns the new one.
 */
using UnityEngine;

public class CharMainMenu : MonoBehaviour {

    public GameObject Shi;
    public GameObject Lyn;

	GameObject currentClone;
	GameObject charSpawn;

    // Use this for initialization
    void Start()
    {
		Cursor.visible = true;


        //reset all counts
		UIAllCounters.haveKey = false;
		UIAllCounters.deathN = 0;

		charSpawn = GameObject.Find ("CharPosition");

        // A stored value other than 0 or 1 spawns nothing and leaves currentClone null.
        if (PlayerPrefs.GetInt("ShiLyn") == 0)
        {
			currentClone = Instantiate(Shi,charSpawn.transform.position,charSpawn.transform.rotation) as GameObject;
        }
        if (PlayerPrefs.GetInt("ShiLyn") == 1)
        {
			currentClone = Instantiate(Lyn,charSpawn.transform.position,charSpawn.transform.rotation) as GameObject;
        }
    }
    public void ShiLyn()
    {
        if (PlayerPrefs.GetInt("ShiLyn") == 0)
        {
            SaveLoadData.changeChar(1);
        }
        else
        {
            SaveLoadData.changeChar(0);
        }
        changeChar();
    }

    void changeChar()
    {
        Destroy(currentClone);

        if (PlayerPrefs.GetInt("ShiLyn") == 0)
        {
			currentClone = Instantiate(Shi,charSpawn.transform.position,charSpawn.transform.rotation) as GameObject;
        }
        if (PlayerPrefs.GetInt("ShiLyn") == 1)
        {
			currentClone = Instantiate(Lyn,charSpawn.transform.position,charSpawn.transform.rotation) as GameObject;
        }
    }
}
