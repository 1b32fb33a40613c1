/*
 * Restores saved cosmetic choices and lets the player pick one of six toys. Start reads the
 * "puppy", "Cap", "Optic" and "Ribbon" strings from PlayerPrefs and shows only the numbered
 * sprites that match. In Update, a toy tap saves its number as "Toy" and reveals the next button;
 * tapping that button plays a sound and then loads the next level.
 */
using UnityEngine;

public class Toyroom : MonoBehaviour
{
	private AudioSource[] sounds;
	private AudioSource nextSound;
	private bool leaving;

	void Start ()
	{
		// The first AudioSource on this object is the click sound played on leaving.
		sounds = GetComponents<AudioSource>();
		nextSound = sounds [0];

		if (PlayerPrefs.GetString ("puppy").Equals ("2")) {
			GameObject.Find ("puppy1a").renderer.enabled = false;
			GameObject.Find ("puppy1b").renderer.enabled = true;
		}


		// Numbers run from 1 to 6, and each stored key must parse as a whole number; a value in
		// range shows one sprite per group, and any other value hides all six.
		for (int i = 1; i < 7; i++) {
			if (i == int.Parse (PlayerPrefs.GetString ("Cap"))) {
				GameObject.Find ("cap"+i).renderer.enabled = true;
			} else {
				GameObject.Find ("cap"+i).renderer.enabled = false;
			}

			if (i == int.Parse (PlayerPrefs.GetString ("Optic"))) {
				GameObject.Find ("optic"+i).renderer.enabled = true;
			} else {
				GameObject.Find ("optic"+i).renderer.enabled = false;
			}

			Debug.Log ("Ribbon1: " + PlayerPrefs.GetString ("Ribbon")) ;
			if (i == int.Parse (PlayerPrefs.GetString ("Ribbon"))) {
				Debug.Log ("Ribbon2: " + PlayerPrefs.GetString ("Ribbon"));
				GameObject.Find ("ribbon"+i).renderer.enabled = true;
			} else {
				GameObject.Find ("ribbon"+i).renderer.enabled = false;
				Debug.Log ("Ribbon3: " + PlayerPrefs.GetString ("Ribbon"));
			}

		}
	}


	void Update ()
	{
		// The level load destroys the sound's object, so the next level loads once the click
		// sound has played.
		if (leaving && !nextSound.isPlaying)
			Application.LoadLevel("gameover");
		if (Input.GetMouseButtonDown (0)) {
			Vector2 tapPoint = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
			// A zero direction makes the ray test only the tapped world point.
			RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint(tapPoint), Vector2.zero);


			if (hit) {

				if(hit.transform.name.Equals("btnNext")){
					leaving = true;
					nextSound.Play();
				}else{
					string name = hit.transform.name;
					// The toy number is the name's last character, so a tap on "toy4" saves "4";
					// any hit other than btnNext is handled as a toy.
					PlayerPrefs.SetString("Toy",name.Substring(name.Length - 1));
					for(int i=1;i<7;i++){

						if(i==int.Parse(name.Substring(name.Length - 1))){
							GameObject.Find("toy"+i).renderer.enabled=true;
							GameObject.Find("message"+i).renderer.enabled=true;
						}else{
							GameObject.Find("toy"+i).renderer.enabled=false;
							GameObject.Find("message"+i).renderer.enabled=false;
						}

					}

					GameObject.Find("btnNext").renderer.enabled = true;

					// Moves the puppy to its second pose, keeping the a or b variant chosen in
					// Start.
					if (PlayerPrefs.GetString ("puppy").Equals ("2")) {
						GameObject.Find ("puppy1b").renderer.enabled = false;
						GameObject.Find ("puppy2b").renderer.enabled = true;
					} else {
						GameObject.Find ("puppy1a").renderer.enabled = false;
						GameObject.Find ("puppy2a").renderer.enabled = true;
					}
				}
			}
		}
		
	}
}
