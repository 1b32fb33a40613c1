/*
 * Drags a shampoo bottle after the pointer, kept on screen, until it touches shampoo-pos. It then
 * snaps there and spawns ten bubbles at drop_pos, one each time more than 0.2 s of fixed steps
 * have built up. After the tenth bubble it removes shampoo-pos and itself and shows btnSpongAnim.
 */
using UnityEngine;

public class Shampoo : MonoBehaviour {

	public Camera cam;	
	public GameObject bubble;
	
	private float maxWidth;
	private float maxHeight;
	private GameObject hint;
	private int stopDrag;
	private int countBubble;
	private float bubbleTime;
	// Use this for initialization
	void Start () {
		
		if (cam == null)
		{
			cam = Camera.main;
		}
		
		Vector3 upperLimit = new Vector3(Screen.width,Screen.height,0);
		
		Vector3 targetWidth = cam.ScreenToWorldPoint(upperLimit);
		
		float widthSprite = renderer.bounds.extents.x;
		float heightSprite = renderer.bounds.extents.y;
		// Each limit is the world position of the screen's top right corner minus the sprite's
		// half size, applied both ways around the origin: with the edge at x 5 and a half width of
		// 1, x stays in -4..4.
		maxWidth = targetWidth.x-widthSprite;
		maxHeight = targetWidth.y-heightSprite;	
		stopDrag=0;
		bubbleTime=0;
		countBubble=0;
	}
	
	void FixedUpdate () {
		if(stopDrag==1){
			bubbleTime+=Time.deltaTime;
		}
		if(stopDrag==0)
		{
			Vector3 targetPos = cam.ScreenToWorldPoint(Input.mousePosition);	
			
			Vector3 targetP = new Vector2(targetPos.x,targetPos.y);
			
			float x = Mathf.Clamp(targetP.x,-maxWidth,maxWidth);
			float y = Mathf.Clamp(targetP.y,-maxHeight,maxHeight);
			targetP = new Vector3(x,y,targetP.z);
			transform.position=Vector3.MoveTowards(transform.position, targetP, Time.deltaTime * 30f);		
		}
			 
		if(bubbleTime>0.2 && countBubble<10 && stopDrag==1)
		{
			Debug.Log("Create Buuble");
			Instantiate(bubble, GameObject.Find("drop_pos").transform.position, Quaternion.identity);
			bubbleTime=0;
			countBubble++;
		}
		if(countBubble==10)
		{
			Destroy(GameObject.Find("shampoo-pos"));
			Destroy(transform.gameObject);
			GameObject.Find("btnSpongAnim").renderer.enabled=true;
		}
	}
	
	void OnTriggerEnter2D(Collider2D col){
		
			
		if (col.transform.name.Equals("shampoo-pos"))
		{
			
			rigidbody2D.transform.position=GameObject.Find("shampoo-pos").transform.position;
			stopDrag=1;
		
		}
		
		
		
	}
	
}
