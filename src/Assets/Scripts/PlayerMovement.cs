/*
 * Runs the player side of the run on every physics step. It adds distance, turns key, touch or
 * tilt input into the sideways value Serfing, and tests each living zombie for contact. On contact
 * it applies damage with a cooldown and applies the perk effects. It also sways the camera and
 * changes level once the distance passes a threshold. Serfing and HEALTH are static, so other
 * scripts read them without an instance. Timers here count up in steps of 20 per physics step.
 */
using UnityEngine;
using System.Collections;

public class PlayerMovement : MonoBehaviour {
	/// <summary>
	/// Twenty is full health: the health bar formulas below give their full width at 20, and
	/// RecoverHealth refills to 20.
	/// </summary>
	public static int HEALTH = 20;

	GameObject camera;
	KeyCode keyDown;
	AsyncOperation async;
	
	float cycle;
	/// <summary>
	/// Zero means the next contact does a full hit; a hit sets it to 20 and it then grows by 20 per
	/// step until it passes 1000.
	/// </summary>
	float dyingTimer;		// When the player gets the health dmg - the player is dying 
							// (do not give him the next dmg bite)
	public static float Serfing;		
	/// <summary>
	/// Set once the perk 1 revive has fired, so it fires at most once per instance of this script.
	/// </summary>
	bool RecoverOne;

	void Start () 
	{
		camera = GameObject.Find ("Xep");
		// With perk 4 in either slot, every sideways step below is scaled by 1.5.
		if ( Global.PERKNUM1 == 4 || Global.PERKNUM2 == 4 )
			dodger = 1.5f; else dodger = 1;
	}

	float regenerTimer;
	float bonusTimer;
	float bleedingTimer;
	float dodger = 1;

	void FixedUpdate () 
	{
		if ( Global.IS_NOT_PAUSED )
		{
			// Perk 2: bonusTimer gains 20 per step and first exceeds 10000 at 10020, so 100 money
			// is paid every 501 steps.
			if ( Global.PERKNUM1 == 2 || Global.PERKNUM2 == 2 )
			{
				bonusTimer += 20;
				if ( bonusTimer > 10000 )
				{
					bonusTimer = 0;
					Interface.SetMessage("Bonus: +100$");
					Global.ADD_MONEY(100);
				}
			}

			// Scaled level fontsize (scale to maximal height)
			GameObject.Find("Level").guiText.fontSize = Screen.height / 20;
			
			Global.METRES += 0.1f;									// Add metres with speed 0.1 point and redraw in FixedUpdate
			
			// Hiding the screen of bleeding after N/50 of secondes
			if ( bleedingTimer > 0 ) bleedingTimer += 20;
			// A hit sets bleedingTimer to 20, so the overlay hides about 150 steps after the most
			// recent hit; each new hit restarts the count.
			if ( bleedingTimer > 3000 )
			{
				bleedingTimer = 0;
				GameObject.Find ("BLEEDING").guiTexture.enabled = false;
			}
	
			// Переставляем флаг меню-игры, если кнопка нажата
			if ( Input.GetKeyDown(KeyCode.Escape) && keyDown == 0 ) 
			{ Global.IS_NOT_PAUSED = !Global.IS_NOT_PAUSED; keyDown = KeyCode.Backspace; }
			// keyDown latches while Escape is held, so one press toggles pause once; it clears
			// only when the key is released.
			if ( !Input.GetKey(KeyCode.Escape) ) keyDown = 0;

			if ( !Global.IS_ACCELER_ON() )		// MOVEMENT WITH INPUT KEYS, TAP ON THE SCREEN OR TILT
			{
				// Left input is A or a touch in the left quarter of the screen. At or left of
				// centre, Serfing moves 0.05 per step toward -1 (0 to -1 in 20 steps with dodger
				// 1); right of centre, it first returns at 0.03 per step.
				if ( Input.GetKey(KeyCode.A) || !Global.IS_ACCELER_ON() && Input.touches.Length > 0 && Input.touches[0].position.x < Screen.width/4 )
				{
					if ( Serfing > -1f && Serfing <= 0 ) Serfing = Serfing - 0.05f*dodger;
					if ( Serfing > 0 ) Serfing = Serfing - 0.03f*dodger;
				} 
				else if ( Input.GetKey(KeyCode.D) || !Global.IS_ACCELER_ON() && Input.touches.Length > 0 && Input.touches[0].position.x > 3*Screen.width/4 )
				{
					// Mirror of the left case for D or a touch in the right quarter; with no
					// input, Serfing drifts back toward 0 at 0.03 per step.
					if ( Serfing < 1f && Serfing >= 0 ) Serfing = Serfing + 0.05f*dodger;
					if ( Serfing < 0 ) Serfing = Serfing + 0.03f*dodger;
				} else { if ( Serfing > 0 ) Serfing = Serfing - 0.03f*dodger; if ( Serfing < 0 ) Serfing = Serfing + 0.03f*dodger; }
			}
			else						// movement with accelerometr
			{
				// Tilt adds a tenth of the accelerometer x each step. The next two lines add a
				// 0.03 pull when the tilt points back toward centre, and the value is then clamped
				// to -1..1.
				Serfing += Input.acceleration.x / 10;
				
				if ( Serfing < -0.1f ) if ( Input.acceleration.x > 0 ) Serfing = Serfing + 0.03f*dodger;
				if ( Serfing > 0.1f ) if ( Input.acceleration.x < 0 ) Serfing = Serfing - 0.03f*dodger;
				if ( Serfing > 1 ) Serfing = 1f;
				if ( Serfing < -1 ) Serfing = -1f;
			}

			// Contact test: a living zombie counts when its z is below 1 and its x lies strictly
			// between -0.5 and 0.5; every such zombie applies its own hit in the same step.
			for ( int i = 0; i < ZombieMovement.zombies.Length; i++ ) // Currently if zombie is closer than 1f
				if ( ZombieMovement.zombies[i].transform.position.z < 1f && ZombieMovement.health[i] > 0 )
					if ( ZombieMovement.zombies[i].transform.position.x > -0.5f )
						if ( ZombieMovement.zombies[i].transform.position.x < 0.5f )
						{
							bleedingTimer = 20;
							GameObject.Find ("BLEEDING").guiTexture.enabled = true; 
							GameObject.Find ("BLEEDING").guiTexture.texture = 
								GameObject.Find ("BLEED" + Random.Range(1, 4).ToString()).guiTexture.texture;
							
							if ( dyingTimer == 0 )
							{
								// A full hit throws the player one whole unit away from the
								// zombie: a zombie at x 0.3 gives -1, and one at x 0 or left of it
								// gives +1.
								if ( ZombieMovement.zombies[i].transform.position.x > 0 ) Serfing = Serfing + -1f;
								else Serfing++;

								// The upper bound is exclusive and uses integer division: level 1
								// deals 1..4, and levels 4 and 5 both deal 1..6.
								HEALTH -= Random.Range(1, 5 + Global.CUR_LEVEL/2);
							}
							else
							{
								if ( ZombieMovement.zombies[i].transform.position.x > 0 ) Serfing = Serfing + -0.2f;
								else Serfing = Serfing + 0.2f;

								// During the cooldown a contact only pushes by 0.2, since integer
								// Random.Range(0, 1) returns 0.
								HEALTH -= Random.Range(0, 1);
							}
							
							// Bar width is HEALTH times 0.012, so 20 gives 0.24; its x is 0.593 +
							// HEALTH/165, about 0.714 at full health.
							if ( HEALTH > 0 )
								GameObject.Find("HealthLine").transform.localScale = new Vector3(HEALTH/(20f/0.24f), 0.025f, 1);
							else
								GameObject.Find("HealthLine").transform.localScale = new Vector3(0, 0.025f, 1);

							GameObject.Find("HealthLine").transform.position = new Vector3(0.593f + (float)HEALTH/165, 0.847f, 0);
							// Resetting to 20 on every contact keeps the cooldown running while a
							// zombie stays in the strip.
							dyingTimer = 20;
						}

			if ( dyingTimer > 0 ) dyingTimer += 20;
			// Perk 1 refills health the step it drops below 1. That is well before the death
			// check, which waits for dyingTimer to pass 1000.
			if ( !RecoverOne )
				if ( Global.PERKNUM1 == 1 || Global.PERKNUM2 == 1 )
					if ( HEALTH < 1 ) { RecoverHealth(); RecoverOne = true; }

			// The Death scene loads only after the cooldown passes 1000, so for about 50 steps the
			// camera sinks by dyingTimer/1000.
			if ( dyingTimer > 1000 )
				if ( HEALTH < 1 ) Application.LoadLevel("Death");
			if ( dyingTimer > 1000 )
				if ( HEALTH > 0 ) dyingTimer = 0;

			// Во время бега - покачивание головы
			cycle += 0.2f;
			// At 0.2 per step, one head bob takes about 32 steps.
			if ( cycle > Mathf.PI*2 ) cycle = 0;
			// Resetting to identity first makes the following Rotate calls absolute for this step
			// instead of adding to the last step's tilt.
			camera.transform.rotation = Quaternion.identity;
			// Roll leans against Serfing: Serfing 1 gives -15 degrees, plus a bob of up to 0.7.
			camera.transform.Rotate( new Vector3(0, 0, 1), Serfing*-15f + Mathf.Sin(cycle)*0.7f);
			camera.transform.Rotate( new Vector3(1, 0, 0), Mathf.Sin(cycle)*-0.5f);
			if ( HEALTH > 0 )
				camera.transform.position = new Vector3(0, 1.1f + Mathf.Sin(cycle)*0.03f, 0);
			if ( HEALTH < 1 )
				camera.transform.position = new Vector3(0, 1.1f + Mathf.Sin(cycle)*0.03f - dyingTimer/1000f, 0);
			// The wobble is zero whenever dyingTimer is 0, because sin(0) is 0.
			camera.transform.Rotate( new Vector3(0, 0, 1), Mathf.Sin(dyingTimer/100f)*3f);
			camera.transform.Rotate( new Vector3(0, 1, 0), Mathf.Sin(dyingTimer/100f)*2f);
		} 
		else // When paused.
		{
			// Escape is still read while paused, so the same key resumes play.
			if ( Input.GetKeyDown(KeyCode.Escape) && keyDown == 0 ) 
			{ Global.IS_NOT_PAUSED = !Global.IS_NOT_PAUSED; keyDown = KeyCode.Backspace; }	// Return from menu
			if ( !Input.GetKey(KeyCode.Escape) ) keyDown = 0;
		}
		
		// The level checks run even while paused. Because CUR_LEVEL changes inside the chain,
		// several steps can fire at once: METRES 1200 at level 1 moves to 2, starts the coroutine,
		// then moves to 3 and loads NewLevel.
		if ( Global.CUR_LEVEL == 1 && Global.METRES > 500 ) { Global.CUR_LEVEL = 2; 
			StartCoroutine("StartLevel");
			}
		if ( Global.CUR_LEVEL == 2 && Global.METRES > 1000 ) { Global.CUR_LEVEL = 3; Application.LoadLevel("NewLevel"); }
		if ( Global.CUR_LEVEL == 3 && Global.METRES > 1600 ) { Global.CUR_LEVEL = 4; Application.LoadLevel("NewLevel"); }
		if ( Global.CUR_LEVEL == 4 && Global.METRES > 2300 ) { Global.CUR_LEVEL = 5; Application.LoadLevel("NewLevel"); }
		if ( Global.CUR_LEVEL == 5 && Global.METRES > 3000 ) { Global.CUR_LEVEL = 6; Application.LoadLevel("NewLevel"); }
		if ( Global.CUR_LEVEL == 6 && Global.METRES > 4000 ) { Global.CUR_LEVEL = 7; Application.LoadLevel("NewLevel"); }
		if ( Global.CUR_LEVEL == 7 && Global.METRES > 5000 ) { Global.CUR_LEVEL = 8; Application.LoadLevel("NewLevel"); }
		if ( Global.CUR_LEVEL == 8 && Global.METRES > 6100 ) { Global.CUR_LEVEL = 9; Application.LoadLevel("NewLevel"); }
		if ( Global.CUR_LEVEL == 9 && Global.METRES > 7300 ) { Global.CUR_LEVEL = 10; Application.LoadLevel("NewLevel"); }
		if ( Global.CUR_LEVEL == 10 && Global.METRES > 8600 ) { Global.CUR_LEVEL = 11; Application.LoadLevel("NewLevel"); }
		if ( Global.CUR_LEVEL == 11 && Global.METRES > 10000 ) { Global.CUR_LEVEL = 12; Application.LoadLevel("NewLevel"); }
		if ( Global.CUR_LEVEL == 12 && Global.METRES > 11500 ) { Global.CUR_LEVEL = 13; Application.LoadLevel("NewLevel"); }
		if ( Global.CUR_LEVEL == 13 && Global.METRES > 13100 ) { Global.CUR_LEVEL = 14; Application.LoadLevel("NewLevel"); }
		if ( Global.CUR_LEVEL == 14 && Global.METRES > 15000 ) { Global.CUR_LEVEL = 15; Application.LoadLevel("NewLevel"); }
	}
	
	void OnGUI ()
	{
	}
	
	/// <summary>
	/// Starts an asynchronous load of NewLevel, checks isDone once right after starting, and ends
	/// after one frame; Unity carries the load on by itself.
	/// </summary>
	IEnumerator StartLevel ()
	{
		async = Application.LoadLevelAsync("NewLevel");
		if ( async.isDone ) yield return async;
		yield return null;
	}
	
	/// <summary>
	/// Static so it can be called without an instance; it refills to 20 and redraws the bar with
	/// the hit code's formulas, giving width 0.24 and x of about 0.714.
	/// </summary>
	public static void RecoverHealth ()
	{
		HEALTH = 20;
		if ( HEALTH > 0 )
			GameObject.Find("HealthLine").transform.localScale = new Vector3(HEALTH/(20f/0.24f), 0.025f, 1);
		else
			GameObject.Find("HealthLine").transform.localScale = new Vector3(0, 0.025f, 1);
		GameObject.Find("HealthLine").transform.position = new Vector3(0.593f + (float)HEALTH/165, 0.847f, 0);
	}
}
