/*
 * Moves a sponge toward the pointer within the screen bounds, and on each trigger contact with
 * Jhag-1 advances through the dirt sprites Jhag-2 to Jhag-10.
 */
using UnityEngine;

public class Spong : MonoBehaviour {

	public Camera cam;	
	
	private float maxWidth;
	private float maxHeight;
	private int intDirt;	
	private int Jhag;
	// Use this for initialization
	void Start () {
	
		intDirt = 0;
		// Jhag is the number of the next sprite to show; Jhag-1 is shown here, so the counter
		// starts at 2.
		Jhag = 1;
		GameObject.Find ("Jhag-" + Jhag).renderer.enabled = true;
		Jhag ++;
		if (cam == null)
		{
			cam = Camera.main;
		}
		
		Vector3 upperLimit = new Vector3(Screen.width,Screen.height,0);
		
		Vector3 targetWidth = cam.ScreenToWorldPoint(upperLimit);
		
		float widthSprite = renderer.bounds.extents.x;
		float heightSprite = renderer.bounds.extents.y;
		maxWidth = targetWidth.x-widthSprite;
		maxHeight = targetWidth.y-heightSprite;	
	}
	
	// Update is called once per frame
	void Update () {
		
		Vector3 targetPos = cam.ScreenToWorldPoint(Input.mousePosition);	
		
		Vector3 targetP = new Vector2(targetPos.x,targetPos.y);
		
		float x = Mathf.Clamp(targetP.x,-maxWidth,maxWidth);
		float y = Mathf.Clamp(targetP.y,-maxHeight,maxHeight);
		targetP = new Vector3(x,y,targetP.z);
		transform.position=Vector3.MoveTowards(transform.position, targetP, Time.deltaTime * 30f);					
	}
	
	void OnTriggerEnter2D(Collider2D col){
		
		Debug.Log ("Jhag Collider: " + col.transform.name);		
		if (col.transform.name.Equals("Jhag-1"))
		{
			// Each hit shows Jhag-N, hides Jhag-(N-1) and saves N under "Jhag"; after Jhag-10 the
			// next hit removes the sponge and reveals showerAnim. Only renderers are toggled, so
			// the Jhag-1 collider keeps receiving hits.
			if(Jhag<11)
			{
				GameObject.Find ("Jhag-" + Jhag).renderer.enabled = true;
				PlayerPrefs.SetInt ("Jhag", Jhag);
				GameObject.Find ("Jhag-" + (Jhag-1)).renderer.enabled = false;
				Jhag++;
			}
			else
			{
				Destroy(transform.gameObject);
				
				
				GameObject.Find ("showerAnim").renderer.enabled=true;
				
				
			}
			
		}
	

	}
}
