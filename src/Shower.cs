/*
 * Moves the shower head toward the pointer and spawns a drop every frame at a random marker. Once
 * Jhag-1 is visible, which Spong.Start makes it, the shower removes itself, shows btnNext and
 * swaps the puppy to its second pose according to the saved "puppy" value.
 */
using UnityEngine;

public class Shower : MonoBehaviour {

	public Camera cam;	
	private float maxWidth;
	private float maxHeight;
	private int drop_pos;
	public GameObject drop;

	// Use this for initialization
	void Start () {
		
		if (cam == null)
		{
			cam = Camera.main;
		}

		drop_pos = 1;
		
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
		transform.position=Vector3.MoveTowards(transform.position, targetP, Time.deltaTime * 30f);		

		// The int overload of Random.Range excludes its upper bound, so only markers drop-pos1 to
		// drop-pos19 are used.
		drop_pos = Random.Range(1,20);

		if(GameObject.Find ("Jhag-1").renderer.enabled){
			Destroy (transform.gameObject);
			GameObject.Find ("btnNext").renderer.enabled=true;
			GameObject.Find ("puppy1a").renderer.enabled=false;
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
		}else
			Instantiate(drop, GameObject.Find ("drop-pos" + drop_pos).transform.position, Quaternion.identity);
		
	}
}
