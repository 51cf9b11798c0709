/*
 * Closes a run. Start saves this run's metres and kills as the last result, adds them to the
 * stored totals and displays them. FixedUpdate then sways the camera until Escape or any touch
 * loads MainMenu.
 */
using UnityEngine;

public class Dying : MonoBehaviour {

	float cycle = 0;


	void Start () {

		Global.SET_LAST_RAN((int)Global.METRES);
		Global.SET_LAST_KILL(Global.killedMonsters);

		Global.ADD_TOTAL_RAN((int)Global.METRES);
		Global.ADD_TOTAL_KILL(Global.killedMonsters);




		GameObject.Find ("TotalKill").guiText.fontSize=Screen.height/10;
		GameObject.Find ("TotalRun").guiText.fontSize=Screen.height/10;
	
		GameObject.Find ("TotalKill").guiText.text=Global.killedMonsters.ToString ();
		GameObject.Find ("TotalRun").guiText.text=((int)Global.METRES).ToString ();
	
	
	}

	void FixedUpdate () {



		cycle+=0.01f;

		if(cycle>2*Mathf.PI)
		{
			cycle=0.0f;
		}

		// The angle per step is sin(cycle)/100, so the camera tilts one way for half a cycle and
		// back for the other half.
		GameObject.Find ("Camera").transform.Rotate (new Vector3(0.1f,0,1),Mathf.Sin (cycle)/100);
	

		if(Input.GetKey(KeyCode.Escape)||Input.touches.Length>0){
		
			Application.LoadLevel("MainMenu");		
		}
	
	}
}
