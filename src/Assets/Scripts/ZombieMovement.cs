/*
 * Moves a level's zombies toward the player on every fixed step and recycles them once they pass.
 * The three static arrays are parallel: index i is Monster(i+1), whose kind is entry i of the
 * level list. Start or RELOAD fills them from the Zombie tables for Global.CUR_LEVEL. While the
 * game is unpaused, each zombie moves down z and drifts sideways against PlayerMovement.Serfing.
 * One whose z is no longer above 0 goes back behind the farthest zombie with its full health.
 */
using UnityEngine;

public class ZombieMovement : MonoBehaviour {	

	/// <summary>
	/// These sizes are fixed when the type is first used; a later change of level needs RELOAD to
	/// resize them.
	/// </summary>
	public static 			GameObject[] zombies = new GameObject[Zombie.GET_ZOMBIES_ID_FROM_LEVEL(Global.CUR_LEVEL).Length];
	public static 			float[] health = new float[Zombie.GET_ZOMBIES_ID_FROM_LEVEL(Global.CUR_LEVEL).Length]; 
	public 			static 			float[] speed = new float[Zombie.GET_ZOMBIES_ID_FROM_LEVEL(Global.CUR_LEVEL).Length]; 
	// Use this for initialization
	void Start () 
	{
		for(int i=0;i<zombies.Length;i++)
		{
			zombies[i]=GameObject.Find("Monster"+(i+1).ToString());
			health[i]=Zombie.GET_HELTH(Zombie.GET_ZOMBIES_ID_FROM_LEVEL(Global.CUR_LEVEL)[i],Global.CUR_LEVEL);
			speed[i]=Zombie.GET_SPEED(Zombie.GET_ZOMBIES_ID_FROM_LEVEL(Global.CUR_LEVEL)[i]);
		}
	}
	
	void FixedUpdate () 
	{	
		if(Global.IS_NOT_PAUSED)
		{
			for(int i=0;i<zombies.Length;i++)
			{	
				if(health[i]>0)
				{
					zombies[i].transform.LookAt(new Vector3(0,zombies[i].transform.position.y,-1));
					if(zombies[i].transform.position.z>0)
					{
						float towardsMiddle=0;
						if(zombies[i].transform.position.x>0.5f)
							towardsMiddle=-0.005f;
						if(zombies[i].transform.position.x<-0.5f)
							towardsMiddle=0.005f;
							
						// Kind 0 (speed 0.010) on the centre line moves 0.06 toward the player
						// each step, and each unit of Serfing shifts it 0.05 the other way on x.
						zombies[i].transform.position+=new Vector3(PlayerMovement.Serfing*-0.05f+towardsMiddle, 0, -0.05f+speed[i]*-1);
						// The turn animations play only near the player, within z 4, and only past
						// a small x margin that grows with speed.
						if(zombies[i].transform.position.x<	speed[i]*-0.3f)
						{
							if(zombies[i].transform.position.z<4)
								zombies[i].animation.Play("left");
						}
						if(zombies[i].transform.position.x>speed[i]*0.3f)
						{
							if(zombies[i].transform.position.z<4)
								zombies[i].animation.Play("right");
						}
					}
					else
					{
						// farthestZ starts at 0, so a zombie that respawns lands at z 2 or more,
						// even if all the others are closer.
						float farthestZ=0;
						for(int j=0;j<zombies.Length;j++)
						{
							if(zombies[j].transform.position.z>farthestZ)
								farthestZ=zombies[j].transform.position.z;
						}
						zombies[i].transform.position=new Vector3(UnityEngine.Random.Range(-15f,15f), 0, farthestZ+2);
						zombies[i].animation.Play("walk");
						// A respawned zombie has its health restored, so it counts as a fresh
						// enemy.
						health[i]=Zombie.GET_HELTH(Zombie.GET_ZOMBIES_ID_FROM_LEVEL(Global.CUR_LEVEL)[i],Global.CUR_LEVEL);
					}
				
				}
				else
				{
					// A dead zombie still slides at the ground's pace, without its own speed. It
					// comes back alive only when it passes z 0.
					if(zombies[i].transform.position.z>0)
					{
						zombies[i].transform.position+=new Vector3(PlayerMovement.Serfing*-0.05f, 0, -0.05f);
					}
					else
					{
						float farthestZ=0;
						for(int j=0;j<zombies.Length;j++)
						{
							if(zombies[j].transform.position.z>farthestZ)
								farthestZ=zombies[j].transform.position.z;
						}
						zombies[i].transform.position=new Vector3(UnityEngine.Random.Range(-15f,15f), 0, farthestZ+2);
						zombies[i].animation.Play("walk");
						health[i]=Zombie.GET_HELTH(Zombie.GET_ZOMBIES_ID_FROM_LEVEL(Global.CUR_LEVEL)[i],Global.CUR_LEVEL);
					}
				}
			}//fori
		}//if
	}
	/// <summary>
	/// Does what Start does, but first reallocates the arrays for the current level. For example,
	/// after a change to level 2 they shrink to 11 entries.
	/// </summary>
	public static void RELOAD()
	{
		zombies = new GameObject[Zombie.GET_ZOMBIES_ID_FROM_LEVEL(Global.CUR_LEVEL).Length];
		health = new float[Zombie.GET_ZOMBIES_ID_FROM_LEVEL(Global.CUR_LEVEL).Length]; 
		speed = new float[Zombie.GET_ZOMBIES_ID_FROM_LEVEL(Global.CUR_LEVEL).Length]; 
		for(int i=0;i<zombies.Length;i++)
		{
			zombies[i]=GameObject.Find("Monster"+(i+1).ToString());
			health[i]=Zombie.GET_HELTH(Zombie.GET_ZOMBIES_ID_FROM_LEVEL(Global.CUR_LEVEL)[i],Global.CUR_LEVEL);
			speed[i]=Zombie.GET_SPEED(Zombie.GET_ZOMBIES_ID_FROM_LEVEL(Global.CUR_LEVEL)[i]);
		}
	}
}
