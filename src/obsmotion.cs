/*
 * Scrolls this object horizontally at level_select.vel while charcontroller.pause is false:
 * leftward when count is even, rightward when it is odd. It wraps between twice the camera's left
 * and right world bounds.
 */
using UnityEngine;

public class obsmotion : MonoBehaviour {
	
	Vector2 min,max;
	
	public int count;
	
	Vector3 pos;

	// Use this for initialization
	void Start () {
		
		min= Camera.main.ViewportToWorldPoint(new Vector2(0,0));
		max = Camera.main.ViewportToWorldPoint(new Vector2(1,1));
	}
	
	void FixedUpdate () {
		if(charcontroller.pause == false){
			if(count % 2 == 0){
				pos = transform.position;
				pos.x += -level_select.vel * Time.deltaTime;
				if(pos.x <= 2*min.x){
					pos.x = 2*max.x;
				}
				transform.position = pos;
			}
			else{
				pos = transform.position;
				pos.x += level_select.vel * Time.deltaTime;
				if(pos.x >= 2*max.x){
					pos.x = 2*min.x;
				}
				transform.position = pos;
			}
		}
	}
}
