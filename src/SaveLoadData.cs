/*
 * Writes one integer to PlayerPrefs per call and saves at once, so each choice persists
 * immediately. Other classes read the same keys back with PlayerPrefs.GetInt.
 */
using UnityEngine;

public static class SaveLoadData {

	public static void changeChar(int num){
		//Shi = 0 
		//Lyn = 1
		PlayerPrefs.SetInt ("ShiLyn", num);
		PlayerPrefs.Save ();
	}
	public static void changeCam(int num){
		PlayerPrefs.SetInt ("CamType", num);
		PlayerPrefs.Save ();
	}
	public static void starsLevel01(int num){
		PlayerPrefs.SetInt ("stars01", num);
		PlayerPrefs.Save ();
	}
	public static void starsLevel02(int num){
		PlayerPrefs.SetInt ("stars02", num);
		PlayerPrefs.Save ();
	}
	public static void starsLevel03(int num){
		PlayerPrefs.SetInt ("stars03", num);
		PlayerPrefs.Save ();
	}
}
