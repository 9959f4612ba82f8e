using UnityEngine;

//script for goin to level select screen

public class choose_char : MonoBehaviour {
	Vector3 pos;
	// Use this for initialization
	void Start () {
		GameObject[] g = GameObject.FindGameObjectsWithTag("Player");
		// The two Player objects come back in scene order; the code takes index 1 as JACK and
		// index 0 as the other.
		if(choosechar.name_char == "JACK")
		{
//destroying the character not picked
			Destroy(g[0]);
//position decided
			pos.x = -1.9f;
			pos.y = -3;
			pos.z = -6;
			g[1].transform.position = pos;
		}
		else
		{
			Destroy(g[1]);
			pos.x = -1.9f;
			pos.y = -3;
			pos.z = -6;
			g[0].transform.position = pos;
		}
	}
}
