/*
 * Shows a screen with a single button rectangle. Touching it, or holding Space with the mouse over
 * it, loads mainscreen.
 */
using UnityEngine;

public class whttodo : MonoBehaviour {
	
	private float x;
	private float y;
	
	private float playxupper;
	private float playxlower;
	private float playyupper;
	private float playylower;
	
	// Use this for initialization
	void Start () {
		
		x = Screen.width;
		y = Screen.height;

		// On 1080x1920 the rectangle spans x 450..666 and y 160..320 in screen pixels. The strict
		// comparisons in FixedUpdate leave out its edges.
		playxlower = x*(0.5f/1.2f);
		playxupper = playxlower + x / 5f;
		playyupper = y * (1f / 6f);
		playylower = playyupper- y / 12f;
		
	}
	
	void FixedUpdate () {
		
		// Only the first touch is tested.
		if (Input.touchCount > 0) {
			if (Input.GetTouch(0).position.x > playxlower && Input.GetTouch(0).position.x < playxupper && Input.GetTouch(0).position.y > playylower && Input.GetTouch(0).position.y < playyupper){
				Application.LoadLevel("mainscreen");
			}
		}
		
		if (Input.GetKey(KeyCode.Space))
		{
			print(Input.mousePosition+"\n"+" lower x of play"+playxlower+"\n"+" upper x of play"+playxupper+"\n"+" lower y of play"+playylower+"\n"+" upper y of play"+playyupper+"");
			if (Input.mousePosition.x > playxlower && Input.mousePosition.x < playxupper && Input.mousePosition.y > playylower && Input.mousePosition.y < playyupper){
				Application.LoadLevel("mainscreen");
			}
		}
	}
}
