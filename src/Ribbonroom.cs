/*
 * Restores the saved puppy, cap and optic choices when the scene starts, then lets a tap pick one
 * of six ribbons. The picked digit is saved under "Ribbon", its ribbon and message sprites are
 * shown, and the puppy switches to its second pose. Tapping btnNext plays the click sound, and
 * Update loads "kittyToy" once that sound has finished.
 */
using UnityEngine;

public class Ribbonroom : MonoBehaviour {

	private AudioSource[] sounds;
	private AudioSource nextSound;
	private bool leaving;

	// Use this for initialization
	void Start () {
		// The first AudioSource on this object is the click sound that must finish before the
		// scene changes.
		sounds = GetComponents<AudioSource> ();
		nextSound = sounds [0];
		if (PlayerPrefs.GetString ("puppy").Equals ("2")) {
			GameObject.Find ("puppy1a").renderer.enabled=false;
			GameObject.Find ("puppy1b").renderer.enabled=true;
		}

		// Cap and Optic must hold digit strings; of cap1 to cap6 and optic1 to optic6, only the
		// saved number stays visible.
		for (int x=1; x<7; x++) {
			
			if(x==int.Parse(PlayerPrefs.GetString("Cap")))
			{
				GameObject.Find ("cap"+x).renderer.enabled=true;
			}
			else
			{
				GameObject.Find ("cap"+x).renderer.enabled=false;
			}

			if(x==int.Parse(PlayerPrefs.GetString("Optic")))
			{
				GameObject.Find ("optic"+x).renderer.enabled=true;
			}
			else
			{
				GameObject.Find ("optic"+x).renderer.enabled=false;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		// The level load destroys the sound's object, so the next level loads once the click
		// sound has played.
		if (leaving && !nextSound.isPlaying)
			Application.LoadLevel("kittyToy");
		if(Input.GetMouseButtonDown(0)){
			Vector2 tapPoint=new Vector2(Input.mousePosition.x,Input.mousePosition.y);
			
			// A zero direction makes the ray a hit test at the tapped world point.
			RaycastHit2D hit= Physics2D.Raycast(Camera.main.ScreenToWorldPoint(tapPoint),Vector2.zero);
			if(hit){
				if (hit.transform.name.Equals("btnNext"))
				{
					leaving = true;
					nextSound.Play();
				}
				else
				{		
					var name=hit.transform.name;
					// The last character of the tapped object's name is the choice: a name ending
					// in "3" saves "3" and shows ribbon3 and message3.
					PlayerPrefs.SetString("Ribbon", name.Substring(name.Length-1));
					for(int x=1;x<7;x++)
					{			
						
						if(x==int.Parse(name.Substring(name.Length-1)))
						{
							GameObject.Find ("ribbon"+x).renderer.enabled=true;
							GameObject.Find ("message"+x).renderer.enabled=true;
							

						}
						else
						{
							GameObject.Find ("ribbon"+x).renderer.enabled=false;
							GameObject.Find ("message"+x).renderer.enabled=false;
						}						
					}
					GameObject.Find("btnNext").renderer.enabled=true;	
					if (PlayerPrefs.GetString ("puppy").Equals ("2"))
					{
						GameObject.Find ("puppy1b").renderer.enabled=false;
						GameObject.Find ("puppy2b").renderer.enabled=true;
					}
					else
					{
						GameObject.Find ("puppy1a").renderer.enabled=false;
						GameObject.Find ("puppy2a").renderer.enabled=true;
					}
				}
			}
			
			
			
		}
	}
}
