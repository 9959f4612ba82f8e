/*
 * Runs the main menu. Start measures the camera's world bounds, gathers every object tagged cloud
 * and lays out three stacked screen rectangles for play, more and quit. Each FixedUpdate tests the
 * first touch, or the mouse while Space is held, against those rectangles and loads levelselection
 * or readmore or quits, then drifts the clouds left and wraps them round. FixedUpdate relies on
 * the bounds and rectangles that Start sets.
 */
using UnityEngine;

public class newgame : MonoBehaviour {
	private float x;
	private float y;

	private float playxupper;
	private float playxlower;
	private float playyupper;
	private float playylower;
	private float morexupper;
	private float morexlower;
	private float moreyupper;
	private float moreylower;
	private float quitxupper;
	private float quitxlower;
	private float quityupper;
	private float quitylower;
	
	GameObject[] clouds;
	Vector3 pos;
	
	Vector2 min,max;
	
	// Use this for initialization
	void Start () {
		
		// Bottom-left and top-right corners of the camera view in world units; the cloud wrap in
		// FixedUpdate is measured from these.
		min= Camera.main.ViewportToWorldPoint(new Vector2(0,0));
		max = Camera.main.ViewportToWorldPoint(new Vector2(1,1));
	
		//get the clouds
		clouds = GameObject.FindGameObjectsWithTag("cloud");
		
		// The rectangles are kept in screen pixels so they can be compared directly with touch and
		// mouse positions, which Unity also reports in pixels from the bottom-left.
		x = Screen.width;
		y = Screen.height;

		// Screen pixels, origin bottom-left. Each area spans the middle third horizontally and is
		// y/15 tall with y/30 gaps. On 1080x1920: x 360..720; play y 755..883, more 563..691,
		// quit 371..499.
		playxlower = x * (1f / 3f);
		playxupper = playxlower + x / 3f;
		playyupper = y * 0.46f;
		playylower = playyupper - y / 15f;

		morexlower = x * (1f / 3f);
		morexupper = morexlower + x / 3f;
		moreyupper = playylower - y / 30f;
		moreylower = moreyupper - y / 15f;

		quitxlower = x * (1f / 3f);
		quitxupper = quitxlower + x / 3f;
		quityupper = moreylower - y / 30f;
		quitylower = quityupper - y / 15f;
	}
	
	void FixedUpdate () {
		
		// Only the first touch is tested, and the check repeats every fixed step while the finger
		// stays down. The strict comparisons leave out the rectangle edges, and the y/30 gaps mean
		// at most one rectangle can match.
		if (Input.touchCount > 0) {
			if (Input.GetTouch(0).position.x > playxlower && Input.GetTouch(0).position.x < playxupper && Input.GetTouch(0).position.y > playylower && Input.GetTouch(0).position.y < playyupper){
				Application.LoadLevel("levelselection");
			}
			
			if (Input.GetTouch(0).position.x > morexlower && Input.GetTouch(0).position.x < morexupper && Input.GetTouch(0).position.y > moreylower && Input.GetTouch(0).position.y < moreyupper){
				Application.LoadLevel("readmore");
			}

			if (Input.GetTouch(0).position.x > quitxlower && Input.GetTouch(0).position.x < quitxupper && Input.GetTouch(0).position.y > quitylower && Input.GetTouch(0).position.y < quityupper){
				Application.Quit();
			}
		}
		
		// Holding Space tests the mouse against the same rectangles and prints the camera bounds
		// and the play rectangle.
		if (Input.GetKey(KeyCode.Space))
		{
			print(min+"\n"+max);
			print(Input.mousePosition+"\n"+" lower x of play"+playxlower+"\n"+" upper x of play"+playxupper+"\n"+" lower y of play"+playylower+"\n"+" upper y of play"+playyupper+"");
			if (Input.mousePosition.x > playxlower && Input.mousePosition.x < playxupper && Input.mousePosition.y > playylower && Input.mousePosition.y < playyupper){
				Application.LoadLevel("levelselection");
			}
			
			if (Input.mousePosition.x > morexlower && Input.mousePosition.x < morexupper && Input.mousePosition.y > moreylower && Input.mousePosition.y < moreyupper){
				Application.LoadLevel("readmore");
			}

			if (Input.mousePosition.x > quitxlower && Input.mousePosition.x < quitxupper && Input.mousePosition.y > quitylower && Input.mousePosition.y < quityupper){
				Application.Quit();
			}
		}
		
		//move clouds
		foreach (GameObject cloud in clouds){
			pos = cloud.transform.position;
			// The speed is redrawn every step between 0.1 and 0.8 world units per second, so each
			// cloud drifts at an uneven pace.
			pos.x -= Random.Range(0.1f,0.8f) * Time.deltaTime;
			// With a camera centred on x=0 and a view 10 units wide, min.x is -5, so a cloud wraps
			// from x=-10 to x=10.
			if(pos.x <= 2*min.x){
				pos.x = 2*max.x;
			}
			cloud.transform.position = pos;
		}
	}
}
