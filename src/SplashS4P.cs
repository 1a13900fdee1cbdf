/*
 * Plays the piece, shake or slam clip through this object's AudioSource, one private method per
 * clip, each called by name.
 */
using UnityEngine;

public class SplashS4P : MonoBehaviour {


	public AudioClip piece;
	public AudioClip shake;
	public AudioClip slam;


	void pieceSound(){
		GetComponent<AudioSource>().PlayOneShot (piece);
	}

	void shakeSound(){
		GetComponent<AudioSource>().PlayOneShot (shake);
	}

	void slamSound(){
		GetComponent<AudioSource>().PlayOneShot (slam);
	}

}
