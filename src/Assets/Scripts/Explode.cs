/*
 * Handles a grenade blast. Bang moves the flame to the blast point, emits particles and kills
 * every living zombie in a 10 by 10 square around that point on the x-z plane. It reads positions
 * and health from the parallel arrays in ZombieMovement and pays money scaled by kill count and
 * level.
 */
using UnityEngine;

public static class Explode {
	
	static GameObject Flame;
	static GameObject ExplodeLight;
	
	
	static GameObject InnerCore;
	static GameObject OuterCore; 
	static GameObject Sparks;
	
	
	
	
	public static void Bang(Vector3 Position){
		
		Flame = GameObject.Find ("Flame");
		ExplodeLight=GameObject.Find ("Lightsource");
		
		InnerCore = GameObject.Find ("InnerCore");
		OuterCore = GameObject.Find ("OuterCore");
		Sparks = GameObject.Find ("Sparks");
		

		


		Flame.transform.position = Position;
		
		InnerCore.particleEmitter.Emit (30);
		OuterCore.particleEmitter.Emit (30);
		Sparks.particleEmitter.Emit (30);
		
		int kills = 0;
		
		for (int i = 0; i < ZombieMovement.zombies.Length; i++) {
		
			
			float positionx = ZombieMovement.zombies [i].transform.position.x;
			float positionz = ZombieMovement.zombies [i].transform.position.z;
			
			// Only zombies with health above 0 pass, so one already dead is neither counted nor
			// paid again. Setting health to 0 marks it dead.
			if (positionx > Position.x - 5 && positionx < Position.x + 5 && positionz > Position.z - 5 && positionz < Position.z + 5 && ZombieMovement.health[i]>0) {
				
				GameObject.Find ("ar" + Random.Range (1, 7).ToString ()).audio.Play ();
				ZombieMovement.zombies [i].animation.Play ("fall");
				ZombieMovement.health[i]=0;
				Global.killedMonsters++;
				kills++;
				
			}
			
		}

		if (kills == 1) {
			Interface.SetMessage ("One Kill! +" + (50*Global.CUR_LEVEL).ToString () + "$");		
		}

		// The multiplier rises by 0.1 per kill, from 1.1 at two kills to 1.9 at ten, and is 2
		// above ten. For example, two kills at level 1 give 2 * (int)(50 * 1.1) * 1 = 110.
		float killmultiplier = 1;

		if (kills == 2) {
			killmultiplier = 1.1f;
		}

		if (kills == 3) {
			killmultiplier = 1.2f;
		}

		if (kills == 4) {
			killmultiplier = 1.3f;
		}

		if (kills == 5) {
			killmultiplier = 1.4f;
		}

		if (kills == 6) {
			killmultiplier = 1.5f;
		}

		if (kills == 7) {
			killmultiplier = 1.6f;
		}

		if (kills == 8) {
			killmultiplier = 1.7f;
		}

		if (kills == 9) {
			killmultiplier = 1.8f;
		}

		if (kills == 10) {
			killmultiplier = 1.9f;
		}

		if (kills > 10) {
			killmultiplier = 2f;
				}

		if (kills == 2) {
			Interface.SetMessage ("Double Kill! +" + (kills * (int)(50*killmultiplier) * Global.CUR_LEVEL).ToString () + "$");		
		}
		
		
		if (kills > 2) {
			Interface.SetMessage (kills + " Kills! +" + (kills * (int)(50*killmultiplier) * Global.CUR_LEVEL).ToString () + "$");	
		}
		
		Global.ADD_MONEY (kills * (int)(50*killmultiplier * Global.CUR_LEVEL));
		
		
		GameObject.Find ("Grenade").audio.Play ();
	}
	
	public static void FixedUpdate () {
		

		// Flame is only assigned in Bang, so this needs Bang to have run first. Each call moves
		// the flame 0.05 back on z and sideways by PlayerMovement.Serfing times -0.05.
		Flame.transform.position += new Vector3 (PlayerMovement.Serfing * -0.05f, 0, -0.05f);
		

		
	}
	
	
}
