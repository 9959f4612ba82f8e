using UnityEngine;

//script for choose character screen

public class choosechar : MonoBehaviour {

	float x,y;
//trial shows we can make a defined field
//char 
	public static int trial;
	public static string name_char="JACK";
	// Use this for initialization
	void Start () {
		x=Screen.width;
		y=Screen.height;
		trial=1;
	}
	
	/// <summary>
	/// Input is read once per frame, so a key released in a frame with no physics step is not missed.
	/// </summary>
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			Application.LoadLevel("levelselection");
		}	
		if(Input.touchCount>0)
		{
			// The lower half picks JACK; the upper band up to 11/12 of the height picks JILL, so
			// the top strip does nothing.
			if(Input.GetTouch(0).position.y < y/2)
			{
				//jack
				name_char="JACK";
//select character
				Application.LoadLevel("main");
			}
			
			if(Input.GetTouch(0).position.y > y/2)
			if(Input.GetTouch(0).position.y < y*11/12)
			{
				//jill
				name_char="JILL";
//select character
				Application.LoadLevel("main");
			}		
		}
		if(Input.GetKey(KeyCode.Space))
		{
			if(Input.mousePosition.y < y/2)
			{
				//jack
				name_char="JACK";
//select character
				Application.LoadLevel("main");
			}
			
			if(Input.mousePosition.y > y/2)
			if(Input.mousePosition.y < y*11/12)
			{
				//jill
				name_char="JILL";
//select character
				Application.LoadLevel("main");
			}
		}
	}
}
