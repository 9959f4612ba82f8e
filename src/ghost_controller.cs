using UnityEngine;

public class ghost_controller : MonoBehaviour {
	int pattern;
	Vector3 pos;
	float ghostvel;
	Vector2 min,max; 
	// Use this for initialization
	void Start () {
		// Random.Range with ints leaves out the top value, so pattern is 1..99 before the mod; the
		// mod 4 plus 1 then gives a pattern from 1 to 4.
		pattern = Random.Range(1,100);
		
		pattern = (pattern % 4)+ 1;
		
		pos = transform.position;
//velocity between level and above of level is the speed of the ghost
		ghostvel = (level_select.vel)+0.2f;

		min = Camera.main.ViewportToWorldPoint(new Vector2(0f,0f));
		max = Camera.main.ViewportToWorldPoint(new Vector2(1f,1f));
	}
	
	void FixedUpdate () {
		if(!charcontroller.pause)
		{
//           s=ut   
			pos.y = pos.y - ghostvel * Time.deltaTime;
			// Patterns 1 and 2 go right and left at full speed, 3 and 4 at half speed; on reaching
			// a screen edge each one switches to its opposite.
			if(pattern==1)
			{
//within the screen
				if(transform.position.x < max.x)
					pos.x = pos.x + ghostvel * Time.deltaTime;
				else 
					pattern=2;
			}
			else
			if(pattern==2)
			{
				if(transform.position.x > min.x)
					pos.x = pos.x - ghostvel * Time.deltaTime;
				else
					pattern=1;
			}
			else
			if(pattern==3)
			{
//half speed going to right
				if(transform.position.x < max.x)
					pos.x = pos.x + (ghostvel / 2) * Time.deltaTime;
				else
					pattern=4;
			}
			else
			{
//half speed going to left
				if(transform.position.x > min.x)
					pos.x = pos.x - (ghostvel / 2) * Time.deltaTime;
				else
					pattern=3;
			}
//for update
			transform.position = pos;
		}
//when y position is less than minimum y position of camera
		min = Camera.main.ViewportToWorldPoint(new Vector2(0f,0f));
		if(transform.position.y < min.y)
		{
			Destroy(gameObject);
		}
	}
}
