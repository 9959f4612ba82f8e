using UnityEngine;
using System.IO;

//script for level select screen

public class level_select : MonoBehaviour {

/// <summary>
/// Highest unlocked level, read from the file; above 15 it means the game was finished.
/// </summary>
public static int gamelevel;
//level chosen to be played
public static int playlevel;
//speed
public static float vel;
//time taken for ghost
public static float time;
//size of platforms
public static float sizex;
//file containing next level and unlocked levels; 
public static string path;
//actual level
string text;
//all levels
public Texture a1;
public Texture a2;
public Texture b1;
public Texture b2;
public Texture c1;
public Texture c2;
public Texture d1;
public Texture d2;
public Texture e1;
public Texture e2;
public Texture f1;
public Texture f2;
public Texture g1;
public Texture g2;
public Texture h1;
public Texture h2;
public Texture i1;
public Texture i2;
public Texture j1;
public Texture j2;
public Texture k1;
public Texture k2;
public Texture l1;
public Texture l2;
public Texture m1;
public Texture m2;
public Texture n1;
public Texture n2;
public Texture o1;
public Texture o2;

float x,y,bx,by;
//used in counter of buttons
int count=0;
//all button textures are clickable only up to the table value of defined level
//arrangement of buttons is a,b,c,                            d,e,f                    g,h,i

	void Start () 
	{
//path of level file, in the persistent data folder of the device
		path = Application.persistentDataPath + "/level.txt";
//while file is succesfully created
		while(!File.Exists(path))
					File.WriteAllText(path,"100");

//screen size of the device
		x=Screen.width;
		y=Screen.height;
//reading value from the generated file
		text = File.ReadAllText(path);	
//starting level
		gamelevel=1;
//velocity is 0.1 for the starting level
		vel = 0.1f;
//time for ghost time is 10 seconds
		time = 10f;
//size is defined for jutting out land
		sizex = 7f;
//if the game is completed once 
		if(int.Parse(text)>15)
		{
			// A value above 15 resets to level 1, both here and in the file.
			File.WriteAllText(path,gamelevel + "");
		}
//game level is something
		else gamelevel = int.Parse(text); 
	}
	void OnGUI() 
	{
		// Congrats deletes the file, so no buttons are drawn until a Start writes it again.
		if(File.Exists(path))
		{
//first row of buttons
			by=y/5.5f;
//10% of width for first coloumn of buttons
			bx=x/10;
//count of buttons is 1 till now
			count=1;
//if the level is unlocked to be played, read 2 statements below also
			if(count <= gamelevel)
			{
				// Buttons are drawn at two thirds of texture size, three per row starting at 10%
				// of the width, 30% apart; rows start at y/5.5 and are y/6 apart.
				if(GUI.Button(new Rect(bx,by,a1.width/1.5f,a1.height/1.5f),a1))
				{
//play of that particular level
					playlevel=count;	
//go to jack OR jill
					Application.LoadLevel("characterselection");
				}
			}
			else
			{
//disabled texture
			if(GUI.Button(new Rect(bx,by,a2.width/1.5f,a2.height/1.5f),a2))
			{
			}			
			}
//incrementing button counter
			count=count+1;
//decideing where the next button should be
			bx+= 3*(x/10);
			if(count <= gamelevel)
			{
				if(GUI.Button(new Rect(bx,by,b1.width/1.5f,b1.height/1.5f),b1))
				{
					playlevel=count;
					Application.LoadLevel("characterselection");
				}
			}
			else
			{
				if(GUI.Button(new Rect(bx,by,b2.width/1.5f,b2.height/1.5f),b2))
				{
		
				}			
			}
			count=count+1;
			bx+= 3*(x/10);
			if(count <= gamelevel)
			{
				if(GUI.Button(new Rect(bx,by,c1.width/1.5f,c1.height/1.5f),c1))
				{
					playlevel=count;
					Application.LoadLevel("characterselection");
				}
			}
			else
			{
				if(GUI.Button(new Rect(bx,by,c2.width/1.5f,c2.height/1.5f),c2))
				{
		
				}			
			}
			count=count+1;
//10% of screen width			
			bx=x/10;
//increased by the size to go to next row
			by+=y/6;

//same thing for remaining buttons on this scene
			if(count <= gamelevel)
			{
				if(GUI.Button(new Rect(bx,by,d1.width/1.5f,d1.height/1.5f),d1))
				{
					playlevel=count;
					Application.LoadLevel("characterselection");
				}
			}
			else
			{
				if(GUI.Button(new Rect(bx,by,d2.width/1.5f,d2.height/1.5f),d2))
				{
		
				}			
			}
			count=count+1;
			bx+= 3*(x/10);
			if(count <= gamelevel)
			{
				if(GUI.Button(new Rect(bx,by,e1.width/1.5f,e1.height/1.5f),e1))
				{
					playlevel=count;
					Application.LoadLevel("characterselection");
				}
			}
			else
			{
				if(GUI.Button(new Rect(bx,by,e2.width/1.5f,e2.height/1.5f),e2))
				{
		
				}			
			}
			count=count+1;
			bx+= 3*(x/10);
			if(count <= gamelevel)
			{
				if(GUI.Button(new Rect(bx,by,f1.width/1.5f,f1.height/1.5f),f1))
				{
					playlevel=count;
					Application.LoadLevel("characterselection");
				}
			}
			else
			{
				if(GUI.Button(new Rect(bx,by,f2.width/1.5f,f2.height/1.5f),f2))
				{
		
				}			
			}
			count=count+1;
			bx=x/10;
			by+=y/6;
			if(count <= gamelevel)
			{
				if(GUI.Button(new Rect(bx,by,g1.width/1.5f,g1.height/1.5f),g1))
				{
					playlevel=count;
					Application.LoadLevel("characterselection");
				}
			}
			else
			{
				if(GUI.Button(new Rect(bx,by,g2.width/1.5f,g2.height/1.5f),g2))
				{
		
				}			
			}
			count=count+1;
			bx+= 3*(x/10);
			if(count <= gamelevel)
			{
				if(GUI.Button(new Rect(bx,by,h1.width/1.5f,h1.height/1.5f),h1))
				{
					playlevel=count;
					Application.LoadLevel("characterselection");
				}
			}
			else
			{
				if(GUI.Button(new Rect(bx,by,h2.width/1.5f,h2.height/1.5f),h2))
				{
		
				}			
			}
			count=count+1;
			bx+= 3*(x/10);
			if(count <= gamelevel)
			{
				if(GUI.Button(new Rect(bx,by,i1.width/1.5f,i1.height/1.5f),i1))
				{
					playlevel=count;
					Application.LoadLevel("characterselection");
				}
			}
			else
			{
				if(GUI.Button(new Rect(bx,by,i2.width/1.5f,i2.height/1.5f),i2))
				{
		
				}			
			}
			count=count+1;
			bx=x/10;
			by+=y/6;

			if(count <= gamelevel)
			{
				if(GUI.Button(new Rect(bx,by,j1.width/1.5f,j1.height/1.5f),j1))
				{
					playlevel=count;
					Application.LoadLevel("characterselection");
				}
			}
			else
			{
				if(GUI.Button(new Rect(bx,by,j2.width/1.5f,j2.height/1.5f),j2))
				{
		
				}			
			}
			count=count+1;
			bx+= 3*(x/10);
			if(count <= gamelevel)
			{
				if(GUI.Button(new Rect(bx,by,k1.width/1.5f,k1.height/1.5f),k1))
				{
					playlevel=count;
					Application.LoadLevel("characterselection");
				}
			}
			else
			{
				if(GUI.Button(new Rect(bx,by,k2.width/1.5f,k2.height/1.5f),k2))
				{
		
				}			
			}
			count=count+1;
			bx+= 3*(x/10);
			if(count <= gamelevel)
			{
				if(GUI.Button(new Rect(bx,by,l1.width/1.5f,l1.height/1.5f),l1))
				{
					playlevel=count;
					Application.LoadLevel("characterselection");
				}
			}
			else
			{
				if(GUI.Button(new Rect(bx,by,l2.width/1.5f,l2.height/1.5f),l2))
				{
		
				}			
			}
			count=count+1;
			bx=x/10;
			by+=y/6;

			if(count <= gamelevel)
			{
				if(GUI.Button(new Rect(bx,by,m1.width/1.5f,m1.height/1.5f),m1))
				{
					playlevel=count;
					Application.LoadLevel("characterselection");
				}
			}
			else
			{
				if(GUI.Button(new Rect(bx,by,m2.width/1.5f,m2.height/1.5f),m2))
				{
		
				}			
			}
			count=count+1;
			bx+= 3*(x/10);
			if(count <= gamelevel)
			{
				if(GUI.Button(new Rect(bx,by,n1.width/1.5f,n1.height/1.5f),n1))
				{
					playlevel=count;
					Application.LoadLevel("characterselection");
				}
			}
			else
			{
				if(GUI.Button(new Rect(bx,by,n2.width/1.5f,n2.height/1.5f),n2))
				{
		
				}			
			}
			count=count+1;
			bx+= 3*(x/10);
			if(count <= gamelevel)
			{
				if(GUI.Button(new Rect(bx,by,o1.width/1.5f,o1.height/1.5f),o1))
				{
					playlevel=count;
					Application.LoadLevel("characterselection");
				}
			}
			else
			{
				if(GUI.Button(new Rect(bx,by,o2.width/1.5f,o2.height/1.5f),o2))
				{
		
				}			
			}
			count=count+1;
			bx=x/10;
			by+=y/6;
		}
	}
	void Update () {
		// Escape here returns to the main screen.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			Application.LoadLevel("mainscreen");
		}	
	}
}
