/*
 * Holds run state shared between scripts as static fields and wraps PlayerPrefs for values kept
 * between sessions: sound, music and tilt settings, money, gold, owned weapons, perks, and kill
 * and distance statistics. Weapons are identified by an index from 0 to 18, which BUY_WEAPON and
 * IS_WEAPON_BOUGHT map onto one key each. PlayerPrefs.GetInt returns 0 for a key never saved, and
 * the getters below treat that 0 as their default.
 */
using UnityEngine;

public static class Global{

	/// <summary>
	/// Distance of the current run; Dying truncates it to whole metres when saving.
	/// </summary>
	public static float METRES;

	public static int CURRENT_WEAPON;

	/// <summary>
	/// Interface toggles this flag and stops refreshing the HUD and the message timer while it is
	/// false.
	/// </summary>
	public static bool IS_NOT_PAUSED = true;
	
	/// <summary>
	/// Multiplies the grenade kill rewards in Explode.
	/// </summary>
	public static int CUR_LEVEL = 1;

	public static int addAmo;

	public static int grenades;

	/// <summary>
	/// These are the counts that Interface shows and spends from; each use decrements them by one.
	/// </summary>
	public static int Grenades;
	public static int Medkits;

	/// <summary>
	/// Kills in the current run, raised by Explode and recorded by Dying.
	/// </summary>
	public static int killedMonsters;

	public static int GOLD_PURCHAISING;

	public static int PERKNUM1;
	public static int PERKNUM2;

	/// <summary>
	/// The saved weapon index survives restarts. LoadCurrentWeaponchik copies it back into
	/// CURRENT_WEAPON, giving 0 when nothing was saved.
	/// </summary>
	public static void SaveCurrentWeaponchik(int NUMBEROCHEK)
	{
		PlayerPrefs.SetInt ("CURRENTWEAPON",NUMBEROCHEK);
	}
	public static void  LoadCurrentWeaponchik()
	{
		 CURRENT_WEAPON = PlayerPrefs.GetInt ("CURRENTWEAPON");
	}

	/// <summary>
	/// Stored inverted: 1 means sound off, so a missing key, read as 0, leaves sound on by default.
	/// SET_SOUND writes the matching inverse.
	/// </summary>
	public static bool IS_SOUND_ON(){
		if (PlayerPrefs.GetInt ("SOUND_ON") == 1) {
			return false;		
		} else {
			return true;		
		}
	}

	public static void SET_SOUND(bool Value){
	
		if (Value) {
			PlayerPrefs.SetInt ("SOUND_ON", 0);		
		} else {
			PlayerPrefs.SetInt ("SOUND_ON", 1);			
		}
	
	}

	/// <summary>
	/// Uses the same inverted encoding as the sound flag, so music is also on by default.
	/// </summary>
	public static bool IS_MUSIC_ON(){
		if (PlayerPrefs.GetInt ("MUSIC_ON") == 1) {
			return false;		
		} else {
			return true;		
		}
	}

	public static void SET_MUSIC(bool Value){
		
		if (Value) {
			PlayerPrefs.SetInt ("MUSIC_ON", 0);		
		} else {
			PlayerPrefs.SetInt ("MUSIC_ON", 1);			
		}
		
	}

	/// <summary>
	/// Unlike sound and music, this flag is stored directly, so this setting defaults to off.
	/// </summary>
	public static bool IS_ACCELER_ON(){
		if (PlayerPrefs.GetInt ("ACCELER_ON") == 1) {
			return true;		
		} else {
			return false;		
		}
	}
	
	public static void SET_ACCELER(bool Value){
		
		if (Value) {
			PlayerPrefs.SetInt ("ACCELER_ON", 1);		
		} else {
			PlayerPrefs.SetInt ("ACCELER_ON", 0);			
		}
		
	}

	public static void SET_MONEY(int VALUE){
		PlayerPrefs.SetInt("MONEY",VALUE);
	}

	/// <summary>
	/// Reads the stored total and writes back the sum. A negative VALUE subtracts, which Interface
	/// uses for ammo purchases after checking the balance itself.
	/// </summary>
	public static void ADD_MONEY(int VALUE){
		PlayerPrefs.SetInt("MONEY",VALUE+PlayerPrefs.GetInt ("MONEY"));
	}

	public static int GET_MONEY(){
		return PlayerPrefs.GetInt("MONEY");
	}

	public static void SET_GOLD(int VALUE){
		PlayerPrefs.SetInt("GOLD",VALUE);
	}
	
	public static void ADD_GOLD(int VALUE){
		PlayerPrefs.SetInt("GOLD",VALUE+PlayerPrefs.GetInt ("GOLD"));
	}
	
	public static int GET_GOLD(){
		return PlayerPrefs.GetInt("GOLD");
	}

	/// <summary>
	/// Each BUY_ method only sets its weapon's key to 1; it neither checks nor charges money.
	/// </summary>
	public static void BUY_BERETTA()
	{
		PlayerPrefs.SetInt("BERETTA",1);
	}

	public static void BUY_GLOCK()
	{
		PlayerPrefs.SetInt("GLOCK",1);
	}

	public static void BUY_COLT()
	{
		PlayerPrefs.SetInt("COLT",1);
	}

	public static void BUY_HKUMP()
	{
		PlayerPrefs.SetInt("HKUMP",1);
	}

	public static void BUY_UZI()
	{
		PlayerPrefs.SetInt("UZI",1);
	}

	public static void BUY_MP5()
	{
		PlayerPrefs.SetInt("MP5",1);
	}

	public static void BUY_VINTOREZ()
	{
		PlayerPrefs.SetInt("VINTOREZ",1);
	}

	public static void BUY_FNP90()
	{
		PlayerPrefs.SetInt("FNP90",1);
	}

	public static void BUY_AK74()
	{
		PlayerPrefs.SetInt("AK74",1);
	}

	public static void BUY_AK47()
	{
		PlayerPrefs.SetInt("AK47",1);
	}

	public static void BUY_SAWEDOFFSHOTGUN()
	{
		PlayerPrefs.SetInt("SAWEDOFFSHOTGUN",1);
	}

	public static void BUY_CMSHOTGUN()
	{
		PlayerPrefs.SetInt("CMSHOTGUN",1);
	}

	public static void BUY_M16()
	{
		PlayerPrefs.SetInt("M16",1);
	}

	public static void BUY_ROCKET()
	{
		PlayerPrefs.SetInt("ROCKET",1);
	}
	
	public static void BUY_QBZ()
	{
		PlayerPrefs.SetInt("QBZ",1);
	}
	
	public static void BUY_REALRIFLE()
	{
		PlayerPrefs.SetInt("REALRIFLE",1);
	}
	
	public static void BUY_IONRIFLE()
	{
		PlayerPrefs.SetInt("IONRIFLE",1);
	}
	
	public static void BUY_PLASMSGUN()
	{
		PlayerPrefs.SetInt("PLASMAGUN",1);
	}
	
	public static void BUY_GAUSGUN()
	{
		PlayerPrefs.SetInt("GAUSGUN",1);
	}

	/// <summary>
	/// Maps weapon index 0 to 18 onto its BUY_ method; any other NUMBER changes nothing. For
	/// example, 9 sets the AK47 key.
	/// </summary>
	public static void BUY_WEAPON(int NUMBER)
	{

		if (NUMBER == 0) {
			BUY_BERETTA();		
		}
		
		if (NUMBER == 1) {
			BUY_GLOCK();		
		}
		if (NUMBER == 2) {
			BUY_COLT();		
		}
		if (NUMBER == 3) {
			BUY_HKUMP();		
		}
		if (NUMBER == 4) {
			BUY_UZI();		
		}
		if (NUMBER == 5) {
			BUY_MP5();		
		}
		if (NUMBER == 6) {
			BUY_VINTOREZ();		
		}
		if (NUMBER == 7) {
			BUY_FNP90();		
		}

		if (NUMBER == 8) {
			BUY_AK74();		
		}
		if (NUMBER == 9) {
			BUY_AK47();		
		}
		if (NUMBER == 10) {
			BUY_SAWEDOFFSHOTGUN();		
		}
		if (NUMBER == 11) {
			BUY_CMSHOTGUN();		
		}
		if (NUMBER == 12) {
			BUY_M16();		
		}
		if (NUMBER == 13) {
			BUY_ROCKET();		
		}
		if (NUMBER == 14) {
			BUY_QBZ();		
		}
		if (NUMBER == 15) {
			BUY_REALRIFLE();		
		}
		if (NUMBER == 16) {
			BUY_IONRIFLE();		
		}
		if (NUMBER == 17) {
			BUY_PLASMSGUN();		
		}
		if (NUMBER == 18) {
			BUY_GAUSGUN();		
		}
	}

	/// <summary>
	/// Index 0 is reported as owned without reading any key, so the key BUY_BERETTA writes does not
	/// affect this check.
	/// </summary>
	public static bool IS_BERETTA_BOUGHT()
	{
		return true;
	}

	/// <summary>
	/// Any nonzero stored value counts as bought. The other IS_*_BOUGHT checks below apply the same
	/// test to their own key.
	/// </summary>
	public static bool IS_GLOCK_BOUGHT()
	{
		if (PlayerPrefs.GetInt ("GLOCK") == 0) {
			return false;		
		} else {
			return true;		
		}
	}

	public static bool IS_COLT_BOUGHT()
	{
		if (PlayerPrefs.GetInt ("COLT") == 0) {
			return false;		
		} else  {
			return true;		
		}
	}

	public static bool IS_HKUMP_BOUGHT()
	{
		if (PlayerPrefs.GetInt ("HKUMP") == 0) {
			return false;		
		} else {
			return true;		
		}
	}

	public static bool IS_UZI_BOUGHT()
	{
		if (PlayerPrefs.GetInt ("UZI") == 0) {
			return false;		
		} else {
			return true;		
		}
	}

	public static bool IS_MP5_BOUGHT()
	{
		if (PlayerPrefs.GetInt ("MP5") == 0) {
			return false;		
		} else {
			return true;		
		}
	}

	public static bool IS_VINTOREZ_BOUGHT()
	{
		if (PlayerPrefs.GetInt ("VINTOREZ") == 0) {
			return false;		
		} else {
			return true;		
		}
	}

	public static bool IS_FNP90_BOUGHT()
	{
		if (PlayerPrefs.GetInt ("FNP90") == 0) {
			return false;		
		} else {
			return true;		
		}
	}

	public static bool IS_AK74_BOUGHT()
	{
		if (PlayerPrefs.GetInt ("AK74") == 0) {
			return false;		
		} else {
			return true;		
		}
	}

	public static bool IS_AK47_BOUGHT()
	{
		if (PlayerPrefs.GetInt ("AK47") == 0) {
			return false;		
		} else {
			return true;		
		}
	}

	public static bool IS_SAWEDOFFSHOTGUN_BOUGHT()
	{
		if (PlayerPrefs.GetInt ("SAWEDOFFSHOTGUN") == 0) {
			return false;		
		} else {
			return true;		
		}
	}

	public static bool IS_CMSHOTGUN_BOUGHT()
	{
		if (PlayerPrefs.GetInt ("CMSHOTGUN") == 0) {
			return false;		
		} else {
			return true;		
		}
	}

	public static bool IS_M16_BOUGHT()
	{
		if (PlayerPrefs.GetInt ("M16") == 0) {
			return false;		
		} else {
			return true;		
		}
	}

	public static bool IS_ROCKET_BOUGHT()
	{
		if (PlayerPrefs.GetInt ("ROCKET") == 0) {
			return false;		
		} else {
			return true;		
		}
	}
	public static bool IS_QBZ_BOUGHT()
	{
		if (PlayerPrefs.GetInt ("QBZ") == 0) {
			return false;		
		} else {
			return true;		
		}
	}

	public static bool IS_REALRIFLE_BOUGHT()
	{
		if (PlayerPrefs.GetInt ("REALRIFLE") == 0) {
			return false;		
		} else {
			return true;		
		}
	}

	public static bool IS_IONRIFLE_BOUGHT()
	{
		if (PlayerPrefs.GetInt ("IONRIFLE") == 0) {
			return false;		
		} else {
			return true;		
		}
	}

	public static bool IS_PLASMAGUN_BOUGHT()
	{
		if (PlayerPrefs.GetInt ("PLASMAGUN") == 0) {
			return false;		
		} else {
			return true;		
		}
	}

	public static bool IS_GAUSGUN_BOUGHT()
	{
		if (PlayerPrefs.GetInt ("GAUSGUN") == 0) {
			return false;		
		} else {
			return true;		
		}
	}

	/// <summary>
	/// Returns true only when NUMBER is 0 to 18 and that weapon's check passes; indexes outside
	/// that range fall through to false. For example, 13 reads the ROCKET key.
	/// </summary>
	public static bool IS_WEAPON_BOUGHT(int NUMBER)
	{
		if (NUMBER == 0) {
			if (IS_BERETTA_BOUGHT ()) {
				return true;		
			}
				
		}
		
		if (NUMBER == 1) {
			if (IS_GLOCK_BOUGHT ()) {
				return true;		
			}		
		}

		if (NUMBER == 2) {
			if (IS_COLT_BOUGHT ()) {
				return true;		
			}		
		}

		if (NUMBER == 3) {
			if (IS_HKUMP_BOUGHT ()) {
				return true;		
			}		
		}

		if (NUMBER == 4) {
			if (IS_UZI_BOUGHT ()) {
				return true;		
			}		
		}

		if (NUMBER == 5) {
			if (IS_MP5_BOUGHT ()) {
				return true;		
			}		
		}

		if (NUMBER == 6) {
			if (IS_VINTOREZ_BOUGHT ()) {
				return true;		
			}		
		}

		if (NUMBER == 7) {
			if (IS_FNP90_BOUGHT ()) {
				return true;		
			}		
		}

		if (NUMBER == 8) {
			if (IS_AK74_BOUGHT ()) {
				return true;		
			}		
		}

		if (NUMBER == 9) {
			if (IS_AK47_BOUGHT ()) {
				return true;		
			}		
		}

		if (NUMBER == 10) {
			if (IS_SAWEDOFFSHOTGUN_BOUGHT ()) {
				return true;		
			}		
		}

		if (NUMBER == 11) {
			if (IS_CMSHOTGUN_BOUGHT ()) {
				return true;		
			}		
		}

		if (NUMBER == 12) {
			if (IS_M16_BOUGHT ()) {
				return true;		
			}		
		}
		if (NUMBER == 13) {
			if (IS_ROCKET_BOUGHT ()) {
				return true;		
			}		
		}
		if (NUMBER == 14) {
			if (IS_QBZ_BOUGHT ()) {
				return true;		
			}		
		}

		if (NUMBER == 15) {
			if (IS_REALRIFLE_BOUGHT ()) {
				return true;		
			}		
		}

		if (NUMBER == 16) {
			if (IS_IONRIFLE_BOUGHT ()) {
				return true;		
			}		
		}

		if (NUMBER == 17) {
			if (IS_PLASMAGUN_BOUGHT ()) {
				return true;		
			}		
		}

		if (NUMBER == 18) {
			if (IS_GAUSGUN_BOUGHT ()) {
				return true;		
			}		
		}
		return false;
	}

//-----------------------------SAVE/LOAD-----------------------------------------------------

	public static int GET_LAST_KILL(){
		// LASTKILL and LASTRAN hold only the latest run and are overwritten each time Dying.Start
		// runs, while the totals accumulate.
		return PlayerPrefs.GetInt ("LASTKILL");
	}

	public static void SET_LAST_KILL(int VALUE){
		PlayerPrefs.SetInt("LASTKILL",VALUE);
	}

	public static int GET_LAST_RAN(){
		return PlayerPrefs.GetInt ("LASTRAN");
	}
	
	public static void SET_LAST_RAN(int VALUE){
		PlayerPrefs.SetInt("LASTRAN",VALUE);
	}


	public static int GET_TOTAL_KILL(){
		return PlayerPrefs.GetInt ("TOTALKILL");
	}
	
	/// <summary>
	/// Adds to the stored sum; Dying calls this in Start at the end of a run.
	/// </summary>
	public static void ADD_TOTAL_KILL(int VALUE){
		PlayerPrefs.SetInt("TOTALKILL",VALUE+PlayerPrefs.GetInt ("TOTALKILL"));
	}

	public static int GET_TOTAL_RAN(){
		return PlayerPrefs.GetInt ("TOTALRAN");
	}
	
	public static void ADD_TOTAL_RAN(int VALUE){
		PlayerPrefs.SetInt("TOTALRAN",VALUE+PlayerPrefs.GetInt ("TOTALRAN"));
	}

	/// <summary>
	/// Perks use one key per number, such as PERK3. Only a stored 1 counts as open, unlike weapons,
	/// which accept any nonzero value.
	/// </summary>
	public static bool IS_PERK_OPENED(int Value)
	{
		if (PlayerPrefs.GetInt ("PERK" + Value.ToString ()) == 1) {
			return true;
		}
		return false;
	}

	public static void PERK_OPEN(int Value)
	{

		PlayerPrefs.SetInt ("PERK" + Value.ToString (),1);
	}

	public static void SavePerks()
	{
		
		// Writes the two selected perk numbers. LoadPerks reads them back, giving 0 for a slot
		// never saved.
		PlayerPrefs.SetInt("PERKULYA1",PERKNUM1);
		PlayerPrefs.SetInt("PERKULYA2",PERKNUM2);


		

	}

	public static void LoadPerks()
	{
		
		PERKNUM1=PlayerPrefs.GetInt("PERKULYA1");
		PERKNUM2=PlayerPrefs.GetInt ("PERKULYA2");

	}

}
