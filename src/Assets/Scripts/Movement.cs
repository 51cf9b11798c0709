using UnityEngine;

public class Movement : MonoBehaviour {
	GameObject[] simpleObjects; // Objects for simple movement (rocks, bushes and so on)
	GameObject[] rains;         // Rains are special because their movements a bit differs

	void Start () 
	{
		// FIND ALL OBJECTS FOR MOVEMENT
		simpleObjects = GameObject.FindGameObjectsWithTag("simple_movement");
		rains = GameObject.FindGameObjectsWithTag("rains");
		foreach ( GameObject obj in simpleObjects )
			obj.transform.position = obj.transform.position + new Vector3(Random.Range(-2f,2f), 0, 0);

		// PLAY ALL SOUNDS
		try 
		{
			// If any object named in this try is missing, everything after it is skipped without
			// error, and that includes switching Molniya off.
			if ( Global.IS_MUSIC_ON() ) GameObject.Find ("Music").audio.Play();
			if ( Global.IS_SOUND_ON() )
			{
				GameObject.Find ("BirdsSound").audio.Play();
				GameObject.Find ("CricketSound").audio.Play();
				GameObject.Find ("FliesSound").audio.Play();
				GameObject.Find ("RainSound").audio.Play();
				GameObject.Find ("ZombieWalkSound").audio.Play();
			}
		
			// MOLNIYA OFF
			GameObject.Find("Molniya").light.enabled = false;
		} 
		catch {};
	}
	
	float molnTimer; // thunder blinking on the background time - for random thunder shows

	// Update is called in a set framerate, for better physics performance
	void FixedUpdate ()
	{
		if ( Global.IS_NOT_PAUSED )
		{
			// ANIMATION FOR BACKGROUND
			try 
			{
				// thunder Sounds
				if ( Global.IS_SOUND_ON() )
				{
					// The integer range gives 0 to 999, so only 999 passes. That is about 1 flash
					// in 1000 steps, and each one starts the blink sequence below.
					if ( Random.Range(0, 1000) > 998 )
					{
						molnTimer = 0.2f;
						GameObject.Find ("WolvesSound").audio.pan = Random.Range (-0.99f,0.99f);
						GameObject.Find ("WolvesSound").audio.Play();
					}
					if ( Random.Range(0, 1000) > 995 ) // 1 of 250 - not thunder, just mystery
						GameObject.Find ("AuhSound").audio.Play();
				}				
								
				// MOLNIYA
				if ( molnTimer > 0 ) molnTimer += 0.2f;
				// molnTimer gains 0.2 each step once it is non-zero. The light is on below 1, off
				// from 1 to 2 and on from 2 to 3, then it resets after 3 (about 15 steps). Values
				// landing exactly on 1, 2 or 3 keep the previous light state.
				if ( molnTimer > 3 ) { molnTimer = 0; GameObject.Find("Molniya").light.enabled = false; }
				if ( molnTimer > 0 && molnTimer < 1 ) GameObject.Find("Molniya").light.enabled = true;
				if ( molnTimer > 1 && molnTimer < 2 ) GameObject.Find("Molniya").light.enabled = false;
				if ( molnTimer > 2 && molnTimer < 3 ) GameObject.Find("Molniya").light.enabled = true;
				
				foreach ( GameObject obj in simpleObjects )
				{
					// Objects move 0.05 closer each step and drift against Serfing. Once past z 0
					// they respawn at z 20 with a new random x.
					if ( obj.transform.position.z > 0 ) 
						obj.transform.position = obj.transform.position + new Vector3(PlayerMovement.Serfing * -0.05f, 0, -0.05f);
					else
						obj.transform.position = new Vector3(Random.Range(-2f,2f), 0, 20);
				}
			} 
			catch {};
			
			foreach ( GameObject obj in rains )
			{
				// Rain falls 0.005 per step and respawns at height 0.4 with x between 0 and 1.
				if ( obj.transform.position.y > 0 ) 
					obj.transform.position = obj.transform.position + new Vector3(PlayerMovement.Serfing * 0.0005f + Random.Range(-0.001f,0.001f), -0.005f, 0);
				else
					obj.transform.position = new Vector3(Random.Range(0f,1f), 0.4f, 0);
			}
		}
	}
}
