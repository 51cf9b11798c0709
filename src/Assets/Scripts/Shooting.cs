/*
 * Drives the player's weapon. Start loads the selected weapon's stats through Weapon.SetWeapon,
 * picks its sound and material, and fills the magazine. On each unpaused physics step FixedUpdate
 * sways the weapon and reloads from Global.addAmo when the magazine is empty. It fires on a
 * central tap or Space once the rate timer allows, and targets the nearest living zombie in a
 * corridor ahead. A successful accuracy roll deals damage, emits blood and pays money for kills,
 * with a streak multiplier. Zombie positions and health come from ZombieMovement's shared arrays.
 */
using UnityEngine;

public class Shooting : MonoBehaviour {
	/// <summary>
	/// Rounds left in the loaded magazine; static, so it can be read without an instance.
	/// </summary>
	public static int bulletNumber = 0;
	
	GameObject WEAPON;					// Weapon object
	GameObject SHOT_SOUND;				// Soundtrack, if shooted
	GameObject WEAPON_LIGHT;
	
	bool readyToShoot;
	/// <summary>
	/// Stays true for the flash after a shot and clears once shootTimer passes 60.
	/// </summary>
	public static bool isShooting;		// Is currently shooting
	bool isBlooded;
	
	float shootTimer;					// Distance between shots
	float cycle;
	float RechargeTimer;				// Recharging weapon
	
	/// <summary>
	/// Reset each step to -1, meaning no target, and 1000, which is beyond the z limit of 8, so any
	/// candidate beats it.
	/// </summary>
	int zombie_rank;					// Currently shooted monster from array
	float zombie_posZ;					// Current zombie's distance
	
	/// <summary>
	/// Kill streak count; it restarts on a kill made while Interface.MessageTimer is 0.
	/// </summary>
	int TempKilling;					// Temp zombie's killed

	void Start () 
	{
		// Взятие всех объектов
		WEAPON = GameObject.Find("weapon_plane");
		SHOT_SOUND = GameObject.Find ("sndShoot");
		// Weapon 0 keeps sndShoot; any other weapon number n uses sndShootn, e.g. sndShoot5.
		if ( Global.CURRENT_WEAPON > 0 ) SHOT_SOUND = GameObject.Find ("sndShoot" + Global.CURRENT_WEAPON.ToString());
		WEAPON_LIGHT = GameObject.Find ("weapon_light");
		
		// Weapon's initial (Invokes "setWeapon()" from "Weapon.cs") - to get all characteristics
		Weapon.SetWeapon(Global.CURRENT_WEAPON);
		// With both values reset, the first shot waits until shootTimer reaches Weapon.RATE.
		readyToShoot = false;							// Shooting is denied when start
		shootTimer = 0;									// Waiting for "rate of the fire"
		// HOLDER is read after SetWeapon has run, so the magazine matches the chosen weapon.
		bulletNumber =Weapon.HOLDER;	// Set up the amoo holder
		
		// Reset physical attributes;
		WEAPON.transform.localPosition = Weapon.DEFAULT_POSITION;

		// Тестирует какое оружие - для установки параметров
		Weapon.SetWeapon(Global.CURRENT_WEAPON);
		
		// Настройка текстуры оружия
		if ( Global.CURRENT_WEAPON == 0 ) WEAPON.renderer.material = GameObject.Find ("BERETTA").renderer.material;
		// Weapon numbers 0 to 18 each copy the material of a matching scene object; any other
		// number leaves the material unchanged.
		if ( Global.CURRENT_WEAPON == 1 ) WEAPON.renderer.material = GameObject.Find ("GLOCK").renderer.material;
		if ( Global.CURRENT_WEAPON == 2 ) WEAPON.renderer.material = GameObject.Find ("COLT").renderer.material;
		if ( Global.CURRENT_WEAPON == 3 ) WEAPON.renderer.material = GameObject.Find ("HKUMP").renderer.material;
		if ( Global.CURRENT_WEAPON == 4 ) WEAPON.renderer.material = GameObject.Find ("UZI").renderer.material;
		if ( Global.CURRENT_WEAPON == 5 ) WEAPON.renderer.material = GameObject.Find ("MP5").renderer.material;
		if ( Global.CURRENT_WEAPON == 6 ) WEAPON.renderer.material = GameObject.Find ("VINTOREZ").renderer.material;
		if ( Global.CURRENT_WEAPON == 7 ) WEAPON.renderer.material = GameObject.Find ("FNP90").renderer.material;
		if ( Global.CURRENT_WEAPON == 8 ) WEAPON.renderer.material = GameObject.Find ("AK74").renderer.material;
		if ( Global.CURRENT_WEAPON == 9 ) WEAPON.renderer.material = GameObject.Find ("AK47").renderer.material;
		if ( Global.CURRENT_WEAPON == 10 ) WEAPON.renderer.material = GameObject.Find ("SAWEDOFFSHOTGUN").renderer.material;
		if ( Global.CURRENT_WEAPON == 11 ) WEAPON.renderer.material = GameObject.Find ("CMSHOTGUN").renderer.material;
		if ( Global.CURRENT_WEAPON == 12 ) WEAPON.renderer.material = GameObject.Find ("M16").renderer.material;
		if ( Global.CURRENT_WEAPON == 13 ) WEAPON.renderer.material = GameObject.Find ("ROCKET").renderer.material;
		if ( Global.CURRENT_WEAPON == 14 ) WEAPON.renderer.material = GameObject.Find ("QBZ").renderer.material;
		if ( Global.CURRENT_WEAPON == 15 ) WEAPON.renderer.material = GameObject.Find ("REALRIFLE").renderer.material;
		if ( Global.CURRENT_WEAPON == 16 ) WEAPON.renderer.material = GameObject.Find ("IONRIFLE").renderer.material;
		if ( Global.CURRENT_WEAPON == 17 ) WEAPON.renderer.material = GameObject.Find ("PLASMAGUN").renderer.material;
		if ( Global.CURRENT_WEAPON == 18 ) WEAPON.renderer.material = GameObject.Find ("GAUSGUN").renderer.material;
	}
	
	void FixedUpdate ()
	{
		if ( Global.IS_NOT_PAUSED )
		{
			// Выбор ближайшего из кучи
			zombie_rank = -1; zombie_posZ = 1000;

			// Движения оружием (поворот) + Kick of the weapon
			cycle += 0.15f;
			// The sway adds sin(cycle)/900 to the position each step, so offsets roughly cancel
			// over one cycle of about 42 steps; any drift is cleared whenever the position resets
			// to DEFAULT_POSITION.
			if ( cycle >= Mathf.PI*2) cycle = 0;
			WEAPON.transform.localPosition += new Vector3(0, Mathf.Sin(cycle)/900f, 0); // Bravura

			// Weapon's plane returns to initial position if the weapon's recharging
			if ( bulletNumber == 0 ) if ( WEAPON.transform.position.y > -50 ) WEAPON.transform.position += new Vector3(0, -0.01f, 0);
			
			// Recharge if addAmo is not 0
			if ( bulletNumber == 0 ) if ( Global.addAmo != 0 ) RechargeTimer += 20;
			// While the magazine is empty and spare ammo exists, the timer grows by 20 per step.
			// Past RECHARGE_TIME it loads a full HOLDER or whatever remains: with HOLDER 15,
			// addAmo 40 leaves 25 spare, and addAmo 7 loads 7 and leaves 0.
			if ( RechargeTimer > Weapon.RECHARGE_TIME )
			{
				RechargeTimer = 0;
				if ( Global.addAmo >= Weapon.HOLDER ) 
				{ 
					bulletNumber = Weapon.HOLDER; 
					Global.addAmo -= Weapon.HOLDER; 
					WEAPON.transform.localPosition = Weapon.DEFAULT_POSITION;
				} 
				else 
				{ 
					bulletNumber = Global.addAmo; 
					Global.addAmo = 0; 
					WEAPON.transform.localPosition = Weapon.DEFAULT_POSITION;
				}
			}
			
			// readyToShoot turns true only on a step that starts with the timer already at RATE or
			// above: with RATE 100 the timer goes 20..100 over five steps and the sixth step
			// allows fire.
			if ( shootTimer < Weapon.RATE ) shootTimer += 20;
			else readyToShoot = true;
	
			// About three steps after a shot, the texture offset, light, position and sway phase
			// are put back.
			if ( shootTimer > 60 && isShooting ) 
			{ 
				isShooting = false; 
				WEAPON.renderer.material.mainTextureOffset = new Vector2(0, 0); 
				WEAPON_LIGHT.light.intensity = 0;
				WEAPON.transform.localPosition = Weapon.DEFAULT_POSITION;
				cycle = 0;
			}
			
			// The && tests bind tighter than ||. The shot fires on a tap in the middle half of the
			// width and the lower 70% of the height, or on Space pressed this step. In tilt mode,
			// a tap anywhere in the lower 70% also fires.
			if ( bulletNumber > 0 && readyToShoot )
			{
				// Kickback
				if ( Input.touches.Length > 0 && Input.touches[0].position.x > Screen.width/4 && 
				Input.touches[0].position.x < 3*Screen.width/4 && Input.touches[0].position.y < Screen.height*0.7f || 
				Input.GetKeyDown(KeyCode.Space) || Global.IS_ACCELER_ON() && Input.touches.Length > 0 && Input.touches[0].position.y < Screen.height*0.7f)
				{
					// The material's texture is shifted by half its width while the shot is shown.
					WEAPON.renderer.material.mainTextureOffset = new Vector2(0.5f, 0);
					bulletNumber--;
					shootTimer = 0;
					isShooting = true;
					readyToShoot = false;
					WEAPON.transform.position = WEAPON.transform.position + new Vector3(0, 0, -0.03f);
					if ( Global.IS_SOUND_ON() ) SHOT_SOUND.audio.Play();
					WEAPON_LIGHT.light.intensity = 0.95f;
	
					// Checking if any monster is closer
					for ( int i = 0; i < ZombieMovement.zombies.Length; i++ )
					{
						if ( ZombieMovement.health[i] > 0 )
						{
							if ( ZombieMovement.zombies[i].transform.position.x < 1 )
								if ( ZombieMovement.zombies[i].transform.position.x > -1 )
									if ( ZombieMovement.zombies[i].transform.position.z < 8 ) // how close is
									{
										if ( ZombieMovement.zombies[i].transform.position.z < zombie_posZ )
										{
											zombie_rank = i;
											zombie_posZ = ZombieMovement.zombies[i].transform.position.z;
										}
									}
						}
					}
				}
			}
			
			// Hit roll: the chance is ACCURACY/1.3, so ACCURACY 0.65 gives about 50% and 1.3 or
			// more always hits.
			if ( zombie_rank >= 0 && Random.Range(0f, 1.3f) <= Weapon.ACCURACY ) // The chance nyanoya!!!
			{
				// Blood Bonus for planes
				if ( Random.Range ( 0, 100 ) > 80 )
				{
					// Both emitters are placed one unit nearer the camera than the zombie.
					GameObject.Find("blood1").transform.position = new Vector3( ZombieMovement.zombies[zombie_rank].transform.position.x, Random.Range ( 1.4f, 1.5f ), zombie_posZ-1);
					GameObject.Find("blood1").particleEmitter.Emit(Random.Range ( 18, 20 ));
					GameObject.Find("blood2").transform.position = new Vector3( ZombieMovement.zombies[zombie_rank].transform.position.x, Random.Range ( 1.4f, 1.5f ), zombie_posZ-1);
					GameObject.Find("blood2").particleEmitter.Emit(Random.Range ( 18, 20 ));
					
					float damageMultiplier = 1;
					if ( Global.PERKNUM1 == 3 || Global.PERKNUM2 == 3 ) damageMultiplier = 2;
					ZombieMovement.health[zombie_rank] -= Random.Range(Weapon.DAMAGE_MIN*300f, Weapon.DAMAGE_MAX*300f) * damageMultiplier;
				}
				else
				{
					GameObject.Find("bodyblood").transform.position = new Vector3( ZombieMovement.zombies[zombie_rank].transform.position.x, Random.Range ( 0.8f, 1.2f ), zombie_posZ);
					GameObject.Find("bodyblood").particleSystem.startSpeed = Random.Range(0.01f, 1.5f);
					GameObject.Find("bodyblood").particleSystem.Emit(Random.Range(10, 100));
					ZombieMovement.health[zombie_rank] -= Random.Range(Weapon.DAMAGE_MIN*100f, Weapon.DAMAGE_MAX*100f);
				}
				
				isBlooded = true;
				
				if ( ZombieMovement.health[zombie_rank] <= 0 )
				{
					GameObject.Find("ar" + Random.Range ( 1, 7 ).ToString()).audio.Play();
					// A zombie at or below 0 health is skipped by the target search, so its fall
					// plays and its payout is made once.
					ZombieMovement.zombies[zombie_rank].animation.Play ("fall");

					Global.killedMonsters++;
					if ( Interface.MessageTimer == 0 ) TempKilling = 0;
					TempKilling++;
					
					// The zombie's array index is also used as the index into the level's id list,
					// which gives the type whose health sets the prize.
					int prize = Weapon.GIVE_ME_MY_MONEY_MAN (Zombie.GET_HELTH ( Zombie.GET_ZOMBIES_ID_FROM_LEVEL(Global.CUR_LEVEL)[zombie_rank], 1 ));
					
					if ( TempKilling == 1 ) Interface.SetMessage("One Kill! +" + prize + "$");

					// The multiplier is 1 + 0.1 × (streak − 1), capped at 2 from the eleventh
					// kill: a prize of 50 on the third kill pays 60.
					float killMultiplier = 1;
					if ( TempKilling == 2 ) killMultiplier = 1.1f;
					if ( TempKilling == 3 ) killMultiplier = 1.2f;
					if ( TempKilling == 4 ) killMultiplier = 1.3f;
					if ( TempKilling == 5 ) killMultiplier = 1.4f;
					if ( TempKilling == 6 ) killMultiplier = 1.5f;
					if ( TempKilling == 7 ) killMultiplier = 1.6f;
					if ( TempKilling == 8 ) killMultiplier = 1.7f;
					if ( TempKilling == 9 ) killMultiplier = 1.8f;
					if ( TempKilling == 10 ) killMultiplier = 1.9f;
					if ( TempKilling > 10 ) killMultiplier = 2f;
					
					if ( TempKilling == 2 ) Interface.SetMessage("Double Kill! +" + (int)(prize * killMultiplier) + "$");
					if ( TempKilling > 2 ) Interface.SetMessage(TempKilling + " Kills! +" + (int)(prize * killMultiplier) + "$");
					
					Global.ADD_MONEY ( (int)(prize * killMultiplier) );
				}
			}
		}
	}
	
	void PlayBloodPlane ()
	{
	}
	
	/// <summary>
	/// Adds one full magazine of the current weapon to spare ammo; it is loaded later through the
	/// reload timer once the magazine is empty.
	/// </summary>
	public static void RecoverAmo ()
	{
		Weapon.SetWeapon(Global.CURRENT_WEAPON);
		Global.addAmo += Weapon.HOLDER;
	}
}
