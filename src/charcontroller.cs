using UnityEngine;
using System.Collections;
using System.IO;

/// <summary>
/// Drives the player and most of the level state; pause is static so ghost_controller can read it.
/// </summary>
public class charcontroller : MonoBehaviour {

	GameObject[] background;
	AudioSource Jump;
    bool pbutton;
	bool over;
	GameObject[] bg0;
	GameObject[] bg1;
	GameObject[] bg2;
	GameObject[] bg3;
	GameObject[] bg4;
	GameObject[] bg5;
//variable to check for pause
	public static bool pause;
	GameObject ghost;
//texture buttons
	public Texture playbutton;
	public Texture pausebutton;
	public Texture musicplay;
	public Texture musicpause;
	public GUIText guiscore;
	public GUIStyle style;
	GameObject lw;
	GameObject rw;

	Vector3 st,camst;
	Transform fin;

//score variable	
	int score;
	public float maxspeed=10f;


	bool facingright=true;

//animation variables

	Animator anim;
	
	bool grounded=false;
	public Transform groundCheck;
	public LayerMask whatIsGround;
	float groundRadius = 0.1f;
	float move=0;

//variables containing obstacles
	GameObject ob1;
	GameObject ob2;
	Vector3 pos,size;
	
	int counter;
	bool release;
	Vector2 min,max;
	float x1,y1,x2,y2;
	bool con;

	Transform cam;
	float diff;

//function to resize obstacles
	void resizeobs()
	{
		// Width divides the visible world width by sizex plus 2.5, so a larger sizex gives
		// narrower ledges; with sizex 7 a ledge is one 9.5th of the screen width.
		ob1.transform.localScale = new Vector3((max.x-min.x)/(level_select.sizex+2.5f),0.5f,1);
		ob2.transform.localScale = new Vector3((max.x-min.x)/(level_select.sizex+2.5f),0.5f,1);
	}
//new level function
	void newlevel(GameObject[] g)
	{
//reduce time taken for a new ghost
		level_select.time-=0.5f;
//increase velocity of the whole level
		level_select.vel+=0.05f;
//non random generation of levels
		if(level_select.playlevel > level_select.gamelevel)
		{
			level_select.gamelevel = level_select.playlevel;
//for exitting game
			if(level_select.gamelevel > 15)
			{
				Application.LoadLevel("Congrats");
//now to make a false level
				level_select.gamelevel = 20000;
			}
			File.WriteAllText(level_select.path,level_select.gamelevel + "");
//write the next unlocked level to the file, which will be read in the level selection screen
		}


		if(level_select.vel != 0.1f)
		if(level_select.sizex < 2*level_select.sizex)
		{
			level_select.sizex+=0.5f;
//size of each obstacle
			size.x = (max.x-min.x)/(level_select.sizex+2.5f);
			GameObject[] oblist = GameObject.FindGameObjectsWithTag("ob1");
			foreach(GameObject e in oblist)
			{
				e.transform.localScale = size;
			}
			oblist = GameObject.FindGameObjectsWithTag("ob2");
			foreach(GameObject e in oblist)
			{
				e.transform.localScale = size;
			}
		}
		// Each background layer moves one step nearer in z and wraps from 0 back to 8, cycling the
		// scenery per level.
		for(int i=0;i<g.Length;i++)
		{
			pos = g[i].transform.position;
			pos.z--;
			if(pos.z<=0)
			{
				pos.z=8;
			}
			g[i].transform.position = pos;		
		}	
	}
//this function will release blue coins in a random way
	void genfruit()
	{
	
		GameObject[] tempf = GameObject.FindGameObjectsWithTag("fruit");
		foreach(GameObject e in tempf)
		{
			pos = e.transform.position;
			// z of 0 marks a coin as collectable; OnTriggerEnter2D moves it to z 50 once taken.
			pos.z=0;
			pos.x=Random.Range(-2f,2f);
			e.transform.position = pos;
			e.collider2D.isTrigger = true;						
		}		
	}
//spawns a ghost and allows the next one after the level's time
	IEnumerator genghost()
	{
		// The ghost appears at the top of the view at a random x; max is read again first because
		// the camera climbs.
		max = Camera.main.ViewportToWorldPoint(new Vector2(1,1));
		Instantiate(ghost,new Vector3(Random.Range(min.x,max.x), max.y,-5),ghost.transform.rotation);
//using time given for the level earlier
		yield return new WaitForSeconds(level_select.time);
		// release lets FixedUpdate start the next spawn, so at most one spawn wait runs at a time.
		release = true;
	}
//for pause screen
	void OnGUI()
	{
		if(Jump.audio.mute == false &&!over)
		{    
            // The mute toggle is drawn while playing or after the pause button, but not on game
            // over.
            if (pbutton == true || pause==false)
            if (GUI.Button(new Rect(Screen.width * 0.75f, 0, Screen.width/8f, Screen.height/18f), musicplay))
            {
                Jump.audio.mute = true;
            }
		}
		if (Jump.audio.mute == true &&!over)
        {
            if (pbutton == true || pause == false)
            if (GUI.Button(new Rect(Screen.width * 0.75f, 0, Screen.width/8f, Screen.height/18f), musicpause))
            {
                 Jump.audio.mute = false;
            }
         }
        if (pause == false)
        if (pbutton == false)
        {
            if (GUI.Button(new Rect(Screen.width * 0.875f, 0, Screen.width/8f, Screen.height/18f), pausebutton))
            {
                pause = true;
                pbutton = true;
            }
        }
        if (pause == true)
        if (pbutton == true)
        {
            if (GUI.Button(new Rect(Screen.width * 0.875f, 0, Screen.width/8f, Screen.height/18f), playbutton))
            {
                pause = false;
                pbutton = false;
				// Resetting counter means the next Escape pauses again instead of leaving to the
				// main screen.
				counter=0;
            }
        }
//to print score
		guiscore.text = "" + score;
		style.fontStyle = FontStyle.BoldAndItalic;
		GUI.Label(new Rect(0,0,Screen.width/8f,Screen.height/18f),guiscore.text,style);		
//to block controls
		if(pause)
		{
//to start a new level
			if(pbutton==false&&!over)
			if(GUI.Button(new Rect(Screen.width/4f,Screen.height/3f,Screen.width/2f,Screen.height/24f),"NEXT LEVEL"))
			{
				level_select.playlevel++;
//new level defined
				newlevel(background);
//new fruits of same level
				genfruit();
//resume play
				pause=false;
//starting position
				transform.position = st;
//starting camera position
				cam.position = camst;
				//again a valid left click
				counter=0;
			}	
			if(over)
			{
//moving the character out of view
				pos=transform.position;
				// Pushing z to 10 hides the player behind the scene during game over.
				pos.z=10;
				transform.position=pos;
				GUI.Label(new Rect(Screen.width/4f,0,Screen.width/2f,Screen.height/12f),"GAME OVER",style);
				if(GUI.Button(new Rect(Screen.width/4f,Screen.height*0.25f,Screen.width/2f,Screen.height/24f),"PLAY"))
				{
//go to level select
					Application.LoadLevel("levelselection");
				}
				if(GUI.Button(new Rect(Screen.width/4f,Screen.height/2f,Screen.width/2f,Screen.height/24f),"MORE"))
				{
					Application.LoadLevel("readmore");
				}
				if(GUI.Button(new Rect(Screen.width/4f,Screen.height*0.75f,Screen.width/2f,Screen.height/24f),"Exit"))
				{
					Application.Quit();
				}
			}			
		}
	}
//main function for physical updates 
	void FixedUpdate () {
//block controls when game is paused
		if(!pause)
		{		
			if(release)
			{
//generate ghost with time taken given earlier
				StartCoroutine(genghost());
				release = false;
			}		
//the camera will move along with the character
			if(cam.position.y-transform.position.y<2)
			{
				score++;
				pos=cam.position;
				// diff is the camera to player offset taken in Start and acts as the scroll speed
				// in units per second.
				pos.y = pos.y + diff * Time.deltaTime;
				cam.position = pos;
			}
//to check for physical ground
			grounded = Physics2D.OverlapCircle(groundCheck.position, groundRadius, whatIsGround);
			anim.SetBool ("Ground", grounded);
//for jump animations
			anim.SetFloat ("vSpeed", rigidbody2D.velocity.y);
//for physical updates via x value change of accelerometer
			if(Mathf.Abs(Input.acceleration.x)>0.02f)
				move = Mathf.Clamp(Input.acceleration.x * 10, -1, 1);
			else
				move=0;
			anim.SetFloat("speed", Mathf.Abs(move));
			rigidbody2D.velocity = new Vector2(move * maxspeed, rigidbody2D.velocity.y);	
			if (move > 0 && !facingright)
				Flip ();
			else if (move < 0 && facingright)
				Flip ();
			// Falling more than 5 units below the camera ends the game.
			if(cam.position.y-transform.position.y>5)
			{
				end();
			}			
		}
	}
	void Update(){
//when touch is valid 
		if (grounded) {
			if (Input.touchCount>0 && Input.GetTouch(0).phase==TouchPhase.Began&&!pause) {
//simulation of jump action via sound
				Jump.Play ();
//jump action
				anim.SetBool ("Ground", false);
//simulation via incremented velocity
				rigidbody2D.AddForce (new Vector2 (0, 325));
			}
		}
		// The order of the two Escape checks matters: the first press pauses and sets counter to
		// 1, a second press leaves; with both in one block a single press would do both.
		if(Input.GetKeyUp(KeyCode.Escape)&&counter==1)
		{
			Application.LoadLevel("mainscreen");
		}
		if(Input.GetKeyUp(KeyCode.Escape)&&counter==0)
		{
			pbutton = true;
			pause=true;
			counter=1;
		}
	}
//function for change of direction
	void Flip(){
		facingright = !facingright;
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
	}
//called while the character stays in contact with a collider
	void OnCollisionStay2D(Collision2D col){
		if(!pause)
		{
			pos =  transform.position;
			// Unless the contact is 0.1 above the collider's centre (to float precision), or the
			// collider is a side wall, the player slides down at 1 unit per second.
			if(!Mathf.Approximately(col.contacts[0].point.y - 0.1f, col.collider.transform.position.y) || col.collider.tag=="left" || col.collider.tag=="right")
			{
				pos.y = pos.y - Time.deltaTime * (1f);
				transform.position = pos;
			}
			if (grounded) {
				// While grounded, ob1 ledges carry the player left and ob2 ledges carry them right
				// at the level speed.
				if(col.collider.tag=="ob1")
				{ 
					pos.x = pos.x - (level_select.vel) * Time.deltaTime;
					transform.position = pos;
				}
			}
			if (grounded) {
				if(col.collider.tag == "ob2")
				{ 
				
					pos.x = pos.x + (level_select.vel) * Time.deltaTime;
					transform.position = pos;			
				}
			}		
		
		}
	}
//for finish, ghosts and coins
	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.tag=="Finish")
		{
			pause = true;
			// Sending the player to the Respawn point stops the Finish trigger from firing again.
			transform.position = GameObject.FindGameObjectWithTag("Respawn").transform.position;
		}
		if(col.tag == "ghost") {
			end();
		}
		if(col.tag == "fruit") {
//collision cannot be repeated
			if(col.transform.position.z == 0)
			{
				pos = col.transform.position;
				pos.z=50;
				col.transform.position=pos;
				score+=1000;			
			}
		}
	}
//function called when hit by a ghost
//for game over
	void end(){
		pause = true;
		over = true;	
	}
//starting screen
	void Start () {
		min = Camera.main.ViewportToWorldPoint(new Vector2(0,0));
		max = Camera.main.ViewportToWorldPoint(new Vector2(1,1));

//starting secondary animation
		ghost = GameObject.FindGameObjectWithTag("ghost");
		StartCoroutine(genghost());
//no ghost pending release
		release = false;

//sound controls
		Jump = GetComponent<AudioSource>();
		// Setting the clip name here changes the name only, not the sound played.
		Jump.clip.name = "Jump";
//level array scenery 
		background = GameObject.FindGameObjectsWithTag("bg0");

//not in pause mode
		pause = false;
//not gameover 
		over = false;
//pause button not pressed (bool)
		pbutton = false;
//for jump action animations
		anim =GetComponent<Animator>();

//screen boundaries
		lw = GameObject.FindGameObjectWithTag("left");
		rw = GameObject.FindGameObjectWithTag("right");
		pos = Camera.main.ViewportToWorldPoint(new Vector3(0,0));
		pos.z=0;
		lw.transform.position = pos;
		pos = Camera.main.ViewportToWorldPoint(new Vector3(1,0));
		pos.z=0;
		rw.transform.position = pos;
		// Wall height is set to the screen height in pixels, which is large in world units, so the
		// walls cover the whole climb.
		Vector3 ls = new Vector3(0,Screen.height,1);
		lw.transform.localScale = ls;
		rw.transform.localScale = ls;

//variable obstacles
		ob1 = GameObject.FindGameObjectWithTag("ob1");
		ob2 = GameObject.FindGameObjectWithTag("ob2");
		x1=ob1.transform.position.x;
		y1=-2f;
		x2=ob2.transform.position.x;
		y2=-0.7f;
//resizing obstacles
		resizeobs();
		size = ob1.transform.localScale;
//blue fruits
		genfruit();
//generating initial platform only at beginning
		if(choosechar.trial == 1)
		{
			// Six rows with six ledges each: even rows go right from ob1 starting at y -2, odd
			// rows go left from ob2 starting at y -0.7, and each set climbs 2.7 per row.
			for(int i=0;i<6;i++)
			{
				if(i%2==0)
				{
//six blocks in each row
					for(int j=0;j<6;j++)
					{
						Instantiate(ob1,new Vector3(x1,y1,0),ob1.transform.rotation);
						x1+=2f;
					}
//incrementing of y values later
					y1+=2.7f;
				}
				else
				{
//six blocks in each row
					for(int j=0;j<6;j++)
					{
						Instantiate(ob2,new Vector3(x2,y2,0),ob2.transform.rotation);
						x2-=2f;
					}
//incrementing of y values later
					y2+=2.7f;
				}
				x1 = ob1.transform.position.x; 
				x2 = ob2.transform.position.x; 
			}
		}
//when making paltfom at the start of game and not during pause
		if(choosechar.trial == 1)
		{
			// newlevel runs playlevel minus 1 times so speed, ghost delay and ledge size match the
			// chosen level; the played level is no lower than the stored one, so no progress is
			// written here.
			for(int i=1;i<level_select.playlevel;i++)
			{
//made different levels using this function
				newlevel(background);
			}
		}
//only read levels when choosing character not when starting a character or restarting the game
		choosechar.trial = 2;

//variabes for camera
		cam = GameObject.FindGameObjectWithTag("MainCamera").transform;
		// Must come after the cam lookup; the offset is both the scroll speed and a constant of
		// the layout.
		diff = cam.position.y-transform.position.y;

//finish block at the end of everylevel
		fin = GameObject.FindGameObjectWithTag("Finish").transform;
		// The Finish block is centred across the view and keeps its height.
		pos.x=(max.x+min.x)/2;
		pos.y=fin.position.y;
		pos.z=-1;
		fin.position=pos;

//starting position 
		st = transform.position;
//starting camera position
		camst = cam.position;
//no escape press yet
		counter=0;
	}


}
