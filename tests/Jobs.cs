/*
 * Plays the menu and run jobs through Host commands and checks both the printed screen and the
 * static state left in Global, PlayerPrefs, PlayerMovement and ZombieMovement. A touch X Y is in
 * GUI coordinates from the top-left: Host turns Y 400 into 480 - 400 = 80 pixels from the bottom,
 * and GUI.Button turns that back into 400. Saved values or Global fields are set before Play so
 * that the next frames read them.
 */
using UnityEngine;
using Xunit;

// One test a job that the game offers, played through the host as a user would.
public class Jobs : Game
{
	[Fact]
	public void MenuOpensWithTheSavedWeaponCountsAndPerks()
	{
		PlayerPrefs.SetInt("CURRENTWEAPON", 5);
		PlayerPrefs.SetInt("PERKULYA2", 3);
		Global.Grenades = 2;
		string screen = Play("wait 1; show");
		Assert.Contains("weapon_in_play [4mp5]", screen);
		Assert.Contains("Grenades: 2", screen);
		// Slot 1 has no saved perk, and GetInt gives 0 for a missing key, so it shows perk0.
		Assert.Contains("UserPerk1 [perk0]", screen);
		Assert.Contains("UserPerk2 [perk3]", screen);
	}

	[Fact]
	public void StartRunLoadsTheLevelOfTheStartDistancePerk()
	{
		PlayerPrefs.SetInt("PERKULYA1", 6);
		Assert.Contains("scene 6lvl", Play(StartRun));
		Assert.Equal(6, Global.CUR_LEVEL);
		Assert.InRange(Global.METRES, 3000f, 3001f);
		// The zombie arrays take the length of the level-6 list, which holds 15 kinds.
		Assert.Equal(15, ZombieMovement.zombies.Length);
	}

	[Fact]
	public void ChooseWeaponSelectsOnlyABoughtOne()
	{
		PlayerPrefs.SetInt("GLOCK", 1);
		Assert.Contains("lock [lock]", Play("wait 25; touch 400 264; wait 25; touch 720 200; wait 15; touch 720 200; wait 15; show"));
		Play("touch 640 400; wait 50");
		// Choosing the locked weapon leaves the current weapon at its default of 0.
		Assert.Equal(0, Global.CURRENT_WEAPON);
		Assert.DoesNotContain("lock [lock]", Play("touch 300 200; wait 15; show"));
		Assert.Contains("weapon_in_play [1Glock]", Play("touch 640 400; wait 2; show"));
		Assert.Equal(1, PlayerPrefs.GetInt("CURRENTWEAPON"));
	}

	[Fact]
	public void WeaponShopShowsPricesAndBuysForMoneyOrGold()
	{
		Global.SET_MONEY(1000);
		Global.SET_GOLD(2);
		string screen = Play("wait 25; touch 100 160; wait 50; " + Times(3, "touch 720 200; wait 15") + "; show");
		Assert.Contains("weapon_in_weaponback [5HKUmp]", screen);
		Assert.Contains("CostMoney1: 600", screen);
		Assert.Contains("CostGold1: 1", screen);
		Assert.Contains("Money1: 1000", screen);
		Assert.Contains("Gold1: 2", screen);
		// Before anything is bought, no bought frame is shown.
		Assert.DoesNotContain("bought_frame [", screen);
		Assert.Contains("bought_frame [bought_frame]", Play("touch 680 345; wait 50; show"));
		// Buying the weapon for money takes 1000 - 600, which leaves 400.
		Assert.Equal(400, Global.GET_MONEY());
		Assert.Equal(3, PlayerPrefs.GetInt("CURRENTWEAPON"));
		Play("touch 720 200; wait 15; touch 680 420; wait 50");
		Assert.True(Global.IS_WEAPON_BOUGHT(4));
		Assert.Equal(0, Global.GET_GOLD());
	}

	[Fact]
	public void EachGoldPackAsksBillingAndStaysUnpaid()
	{
		Global.SET_GOLD(3);
		string said = Play("wait 25; touch 100 160; wait 50; touch 660 50; wait 50; " + "touch 660 140; wait 50; touch 660 226; wait 50; touch 660 312; wait 50; touch 660 398; wait 50");
		foreach (string pack in new[] { "gold100", "gold1000", "gold20000", "gold99999" })
			Assert.Contains("billing stand-in: " + pack + " not bought, unpaid", said);
		// The billing stub never raises a purchase event, so the gold stays at 3.
		Assert.Equal(3, Global.GET_GOLD());
	}

	[Fact]
	public void GrenadesAndMedkitsAreBoughtUpToFive()
	{
		Global.SET_MONEY(700);
		Play("wait 25; touch 400 350; wait 25; touch 400 430; wait 25");
		// With 700, neither item is bought and the money is unchanged.
		Assert.Equal(700, Global.GET_MONEY());
		Assert.Equal(0, Global.Grenades + Global.Medkits);
		Global.SET_MONEY(10000);
		Play(Times(6, "touch 400 350; wait 25") + "; touch 400 430; wait 25");
		// Six grenade touches still give only 5, and 6000 is spent in all on the grenades and the
		// one medkit.
		Assert.Equal(5, Global.Grenades);
		Assert.Equal(1, Global.Medkits);
		Assert.Equal(4000, Global.GET_MONEY());
		Assert.Contains("Grenades: 5", Play("show"));
	}

	[Fact]
	public void PerkIsBoughtAtItsOwnPriceThenUsedInTheSlot()
	{
		Global.SET_MONEY(3000);
		Assert.Contains("Perk4NO [Perk4NO]", Play("wait 25; touch 560 264; wait 25; show"));
		Assert.Contains("CostSilver: 2000", Play("touch 500 240; wait 15; show"));
		Assert.Contains("Perk4OK [Perk4OK]", Play("touch 360 336; wait 15; show"));
		// The perk's 2000 leaves 1000 of the 3000.
		Assert.Equal(1000, Global.GET_MONEY());
		Assert.Contains("UserPerk1 [perk4]", Play("touch 500 240; wait 15; touch 520 336; wait 2; show"));
		Assert.Equal(4, PlayerPrefs.GetInt("PERKULYA1"));
	}

	[Fact]
	public void ResultsShowLastAndTotalKillsAndMetres()
	{
		PlayerPrefs.SetInt("LASTKILL", 4);
		PlayerPrefs.SetInt("LASTRAN", 250);
		PlayerPrefs.SetInt("TOTALKILL", 9);
		PlayerPrefs.SetInt("TOTALRAN", 900);
		string screen = Play("wait 25; touch 100 250; wait 2; show");
		Assert.Contains("ResLastKills: 4", screen);
		Assert.Contains("ResLastRan: 250", screen);
		Assert.Contains("ResTotalKill: 9", screen);
		Assert.Contains("ResTotalRan: 900", screen);
	}

	[Fact]
	public void OptionsSaveSoundMusicAndController()
	{
		string screen = Play("wait 25; touch 100 350; wait 50; touch 300 400; wait 50; touch 420 400; wait 50; touch 720 200; wait 15; show");
		Assert.Contains("options_controller [option_tilt]", screen);
		// The sound button is no longer shown on this page. The touch at 600 400 then saves the
		// options, as the checks that follow show.
		Assert.DoesNotContain("sound_on [", screen);
		Assert.True(Global.IS_SOUND_ON());
		Play("touch 600 400; wait 2");
		Assert.False(Global.IS_SOUND_ON());
		Assert.False(Global.IS_MUSIC_ON());
		Assert.True(Global.IS_ACCELER_ON());
	}

	[Fact]
	public void HelpShowsTheHelpText()
	{
		Assert.Contains("help_text [help_text]", Play("wait 25; touch 760 40; wait 2; show"));
	}

	[Fact]
	public void ExitQuitsTheGame()
	{
		string said = Play("wait 25; touch 100 450; wait 5; show");
		Assert.Contains("the game quits", said);
		// Play's loop stops once quit is set, so the show is never run and no scene line is
		// printed.
		Assert.DoesNotContain("scene MainMenu", said);
	}

	[Fact]
	public void RunGoesOnSteersAndAZombieReachingThePlayerKillsHim()
	{
		Play(StartRun);
		float metres = Global.METRES;
		Play("key D 10");
		Assert.True(PlayerMovement.Serfing > 0.4f);
		// Ten frames add one metre, so each frame adds 0.1.
		Assert.Equal(metres + 1, Global.METRES, 3);
		PlayerMovement.HEALTH = 1;
		Zombies(0, 0.9f);
		// Zombie 0 starts at z 0.9 and moves first in the frame, to 0.84, before the player's
		// contact check sees it.
		Assert.Contains("BLEEDING [BLEED", Play("wait 1; show"));
		Assert.True(PlayerMovement.HEALTH < 1);
		Assert.Contains("scene Death", Play("wait 60"));
		// The others stand at z 100, so when zombie 0 respawns it goes to z 102.
		Assert.True(ZombieMovement.zombies[0].transform.position.z > 50);
	}

	[Fact]
	public void ShotKillsTheNearestZombieInFrontAndPays()
	{
		Play(StartRun);
		for (int shot = 0; shot < 7 && Global.killedMonsters == 0; shot++)
		{
			// The zombies are put back before every shot, because FixedUpdate moves them in the 36
			// frames of waiting.
			Zombies(0, 5, 0.5f, 6);
			Play("wait 36; key Space");
			// Zombie 1 stands behind zombie 0, so it keeps the full 100 of a kind-1 zombie on
			// level 1.
			Assert.Equal(100f, ZombieMovement.health[1]);
		}
		Assert.Equal(1, Global.killedMonsters);
		Assert.Equal("fall", ZombieMovement.zombies[0].animation.played);
		// One kill pays 7.
		Assert.Equal(7, Global.GET_MONEY());
		Assert.Contains("Message: One Kill! +7$", Play("show"));
	}

	[Fact]
	public void HudButtonsBuyAmmoThrowHealAndPause()
	{
		Play(StartRun);
		Play("touch 740 40; wait 1");
		Assert.Equal(7, Global.addAmo);
		Assert.Contains("Message: You Have No Grenades!", Play("touch 500 30; wait 1; show"));
		Global.Medkits = 1;
		PlayerMovement.HEALTH = 3;
		Play("touch 620 30; wait 1");
		Assert.Equal(20, PlayerMovement.HEALTH);
		Assert.Equal(0, Global.Medkits);
		// Unity may run two physics steps in the frame that Escape goes down: it pauses, then resumes, once each.
		for (int press = 0; press < 2; press++)
		{
			// Feed marks the press as new, and no Feed comes between the two frames. So
			// GetKeyDown(Escape) holds in both frames, as in two physics steps.
			Input.Feed(new Touch[0], new[] { KeyCode.Escape }, new Vector3(), true);
			Engine.Frame();
			Engine.Frame();
			Play("wait 1");
			// The first press leaves the game paused. The second press ends with it running again.
			Assert.Equal(press == 1, Global.IS_NOT_PAUSED);
		}
		Assert.Contains("PAUSESCREEN [PAUSESCREEN]", Play("touch 20 20; wait 1; show"));
		Assert.False(Global.IS_NOT_PAUSED);
		Assert.Contains("scene Death", Play("touch 400 380; wait 1"));
	}

	[Fact]
	public void PastFiveHundredMetresNewLevelLoadsLevelTwo()
	{
		Play(StartRun);
		Global.METRES = 500.05f;
		string said = Play("wait 3");
		Assert.Contains("scene NewLevel", said);
		Assert.Contains("scene 2lvl", said);
		Assert.Equal(11, ZombieMovement.zombies.Length);
		// Entry 0 is kind 0, with base health 100, doubled on level 2 to 200.
		Assert.Equal(200f, ZombieMovement.health[0]);
	}

	[Fact]
	public void DeathSavesTheRunShowsItAndGoesBack()
	{
		PlayerPrefs.SetInt("TOTALKILL", 5);
		Play(StartRun);
		Global.killedMonsters = 3;
		Global.METRES = 123.45f;
		string screen = Play("touch 20 20; touch 400 380; wait 1; show");
		Assert.Contains("TotalKill: 3", screen);
		// 123.45 metres is saved and shown as the whole number 123.
		Assert.Contains("TotalRun: 123", screen);
		Assert.Equal(3, Global.GET_LAST_KILL());
		// The 3 kills of this run are added to the 5 saved before it, for 8.
		Assert.Equal(8, Global.GET_TOTAL_KILL());
		Assert.Equal(123, Global.GET_LAST_RAN());
		Assert.Equal(123, Global.GET_TOTAL_RAN());
		Assert.Contains("scene MainMenu", Play("key Escape"));
	}

	[Fact]
	public void BackgroundMovesWithTheRunAndPlaysWhatOptionsAllow()
	{
		Global.SET_SOUND(false);
		Play(StartRun);
		GameObject scenery = GameObject.Find("scenery1"), rain = GameObject.Find("rain1");
		float z = scenery.transform.position.z, y = rain.transform.position.y;
		string screen = Play("wait 10; show");
		// Scenery1 is tagged simple_movement and moves 0.05 a frame on z: 0.5 in 10 frames.
		Assert.Equal(z - 0.5f, scenery.transform.position.z, 3);
		// Rain1 is tagged rains and falls 0.005 a frame: 0.05 in 10 frames.
		Assert.Equal(y - 0.05f, rain.transform.position.y, 3);
		Assert.Contains("scenery1 at (", screen);
		Assert.Contains("sounds played: Music", screen);
		// With sound off, the music still plays, but the birds do not.
		Assert.DoesNotContain("BirdsSound", screen);
	}
}
