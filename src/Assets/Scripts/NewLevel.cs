using UnityEngine;
using System.Collections;

public class NewLevel : MonoBehaviour {
	AsyncOperation async;

	void Start () 
	{		
		ZombieMovement.RELOAD();	// Zombie's array reloads on new level
		// The scene name follows the level number, e.g. CUR_LEVEL 3 loads scene "3lvl".
		Application.LoadLevel(Global.CUR_LEVEL.ToString() + "lvl");
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	IEnumerator StartLevel ()
	{
		async = Application.LoadLevelAsync("2lvl");
		if ( async.isDone ) yield return async;
		yield return null;
	}
}
