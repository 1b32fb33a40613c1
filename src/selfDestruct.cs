/*
 * Handles a falling drop's triggers: reaching "dropfall-pos" destroys it, and touching an object
 * tagged "jhag" adds one to the saved "drops" count.
 */
using UnityEngine;

public class selfDestruct : MonoBehaviour
{
	void Start ()
	{
	
	}


	void OnTriggerEnter2D(Collider2D col){
		if (col.transform.name.Equals ("dropfall-pos")) {
			Destroy(this.gameObject);
		}

		if (col.transform.tag.Equals ("jhag")) {
			
			int drops = PlayerPrefs.GetInt ("drops") + 1;
			PlayerPrefs.SetInt ("drops",drops);

			// At exactly 30 drops while "Jhag" exceeds 1, Jhag-3 becomes Jhag-2, and the count
			// restarts.
			if (PlayerPrefs.GetInt ("drops") == 30 && PlayerPrefs.GetInt ("Jhag") > 1) {
				int jhag = PlayerPrefs.GetInt ("Jhag");
				GameObject.Find ("Jhag-"+jhag).renderer.enabled = false;
				jhag = jhag-1;
				PlayerPrefs.SetInt("Jhag",jhag);
				GameObject.Find ("Jhag-" + jhag).renderer.enabled = true;
				PlayerPrefs.SetInt("drops",0);

				Debug.Log("Jhag: "+PlayerPrefs.GetInt("Jhag"));
			}
		}
			

	}
}
