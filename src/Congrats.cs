/*
 * Shows the end screen, with two tap bands in the middle half of the screen width. The upper band
 * clears saved progress and returns to level selection, and the lower band quits. Every physics
 * step tests the first touch, or the mouse while Space is held, against both bands.
 */
using UnityEngine;
using System.IO;

//script for congrats screen

public class Congrats : MonoBehaviour {

	float x;
	float y;
	// Use this for initialization
	void Start () {
		x=Screen.width;
		y=Screen.height;
	}
	
	void FixedUpdate () {
		if(Input.touchCount>0)
		{
			// Only the middle half of the width counts, e.g. 270 to 810 on a screen 1080 pixels
			// wide.
			if(Input.GetTouch(0).position.x > x/4)
				if(Input.GetTouch(0).position.x < x*0.75f)
				{
					// Screen y counts up from the bottom, so with y=1100 this band spans about 408
					// to 500.
					if(Input.GetTouch(0).position.y < y/2.2f)
						if(Input.GetTouch(0).position.y > y/2.2f - y/12)
						{
			//to select level
							File.Delete(level_select.path);
							// level_select.Start recreates the deleted file holding 100, which is
							// above 15, so progress restarts at level 1.
							Application.LoadLevel("levelselection");															
						}
					// For y=1100 the exit band spans about 271 to 362.5, leaving a gap below the
					// level band.
					if(Input.GetTouch(0).position.y < y/2.2f - y/8)
						if(Input.GetTouch(0).position.y > y/2.2f - 5*y/24)
						{
			//to exit
							Application.Quit();
						}
				}
		}
		if(Input.GetKey(KeyCode.Space))
		{
			print(Input.mousePosition);
			if(Input.mousePosition.x > x/4)
				if(Input.mousePosition.x < x*0.75f)
				{
					if(Input.mousePosition.y < y/2.2f)
						if(Input.mousePosition.y > y/2.2f - y/12)
						{
			//to select level
							File.Delete(level_select.path);
							Application.LoadLevel("levelselection");															
						}
					if(Input.mousePosition.y < y/2.2f - y/8)
						if(Input.mousePosition.y > y/2.2f - 5*y/24)
						{
			//to exit
							Application.Quit();
						}
				}
		}
	}
}
