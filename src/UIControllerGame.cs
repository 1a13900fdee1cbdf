/*
 * Each frame, picks the HUD layout for the level from the player's state and handles pausing with
 * Escape. Death comes from the player's Dead component, and winning comes from sWin, which youWin
 * sets. Panels are shown or hidden by setting their x scale to 1 or 0. If the player is dead and
 * has won, isDead and then isWin run in the same frame, so the win layout is applied last. The
 * player, panels and texts are looked up once in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIControllerGame : MonoBehaviour {

	RectTransform cameraUI;
	RectTransform normalUI;
	RectTransform deadUI;
	RectTransform winUI;

	Text TimeW,DeathW;

	RectTransform s1, s2, s3;

	GameObject player;

	bool canPlay = true;


	public AudioClip winSound;

	bool canPause;
	public bool sPause;
	public bool sWin;

	bool writeScore = true;


	void Start () {
		cameraUI = GameObject.Find ("CameraOptions").GetComponent<RectTransform>();
		normalUI = GameObject.Find ("NormalUI").GetComponent<RectTransform>();
		deadUI = GameObject.Find ("DeadUI").GetComponent<RectTransform>();
		winUI = GameObject.Find ("WinUI").GetComponent<RectTransform>();

		player = GameObject.FindGameObjectWithTag ("Player");
		
		s1 = GameObject.Find ("star01b").GetComponent<RectTransform> ();
		s2 = GameObject.Find ("star02b").GetComponent<RectTransform> ();
		s3 = GameObject.Find ("star03b").GetComponent<RectTransform> ();

		TimeW = GameObject.Find ("TimeWin").GetComponent<Text> ();
		DeathW = GameObject.Find ("DeathWin").GetComponent<Text> ();
	}

	void Update () {

		if(canPause && Input.GetKeyDown(KeyCode.Escape) ){
			sPause = !sPause;
			// SendMessage calls optionsMenu on every component of this object, such as
			// UIButtonsGame, so the options panel toggles together with the pause.
			SendMessage("optionsMenu");
		}

		if (player.GetComponent<Dead> ().isDead) {
			isDead();
		}

		if (sWin) {
			isWin ();
		}
		// isNormal runs only while the player is neither dead nor winning. It also hides the
		// cursor and enables pausing again.
		if (!player.GetComponent<Dead> ().isDead && !sWin) {
			isNormal();
		}

		isPause ();
	}


	public void youWin(){
		sWin = true;
	}



	void isNormal(){
		Cursor.visible = false;
		canPause = true;
		normalUI.transform.localScale = new Vector3(1,1,1);
		deadUI.transform.localScale = new Vector3(0,1,1);
		winUI.transform.localScale = new Vector3(0,1,1);
	}
	void isWin(){
		canPause = false;
		Cursor.visible = true;
		normalUI.transform.localScale = new Vector3(0,1,1);
		deadUI.transform.localScale = new Vector3(0,1,1);
		winUI.transform.localScale = new Vector3(1,1,1);
		cameraUI.transform.localScale = new Vector3(0,1,1);
		Time.timeScale = 0.00001f;

		if(canPlay){
			GetComponent<AudioSource> ().PlayOneShot (winSound);
			canPlay = false;
		}

		showScore ();
	}
	void isDead(){
		canPause = true;
		Cursor.visible = true;
		normalUI.transform.localScale = new Vector3(1,1,1);
		deadUI.transform.localScale = new Vector3(1,1,1);
		winUI.transform.localScale = new Vector3(0,1,1);

		if(Input.GetKeyDown("return")){
			// The static death count is not reset here, so it carries into the reloaded scene.
			Application.LoadLevel (Application.loadedLevel);
		}
	}
	void isPause(){
		if (sPause) {
			Cursor.visible = true;
			Time.timeScale = 0.00001f;
		} else {
			Time.timeScale = 1;
		}
	}
	void showScore(){
		// The player's physics, animation and step sounds are switched off so it stays still
		// behind the win screen.
		player.GetComponent<Rigidbody> ().isKinematic = true;
		player.GetComponent<Animator> ().enabled = false;
		player.GetComponent<StepSounds> ().enabled = false;
		// showScore runs every frame during a win, but writeScore keeps the time and death texts
		// at their values from the first win frame.
		if (writeScore) {
			TimeW.text = "" + (int)GetComponent<UIAllCounters>().timeN;
			DeathW.text = "" + UIAllCounters.deathN;
			writeScore = false;
		}
		// Star icons grow to 1.3 scale cumulatively, as UIAllCounters.ShowSK does for the HUD
		// icons.
		if (GetComponent<UIAllCounters>().stars > 0) {
			s1.transform.localScale = new Vector3(1.3f,1.3f,1.3f);
			if (GetComponent<UIAllCounters>().stars > 1) {
				s2.transform.localScale = new Vector3(1.3f,1.3f,1.3f);
				if (GetComponent<UIAllCounters>().stars > 2) {
					s3.transform.localScale = new Vector3(1.3f,1.3f,1.3f);
				}
			}
		}
		// The static counters are cleared on every win frame, after the first frame has copied
		// them into the score texts.
		UIAllCounters.haveKey = false;
		UIAllCounters.deathN = 0;
	}
	
}
