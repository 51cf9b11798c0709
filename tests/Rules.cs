/*
 * Tests the game's rules through the Game base class. Static calls check the plain formulas: kill
 * reward, zombie health, weapon flags and sound settings. Play scripts of waits, touches, keys and
 * tilts drive the running scenes and return the printed screen text that the asserts search. Tests
 * share Global statics, PlayerPrefs and the ZombieMovement arrays, and each test sets the values
 * it needs before calling Play.
 */
using System;
using UnityEngine;
using Xunit;

// The rules, branches and error paths that the jobs rest on.
public class Rules : Game
{
	[Fact]
	public void KillRewardFollowsTheAccuracyBandsAmmoCostAndLevel()
	{
		Weapon.SetWeapon(0);
		// With weapon 0 the reward grows more slowly than its argument: 46 gives 2, 100 gives 7
		// and 1000 gives 24.
		Assert.Equal(2, Weapon.GIVE_ME_MY_MONEY_MAN(46));
		Assert.Equal(7, Weapon.GIVE_ME_MY_MONEY_MAN(100));
		Assert.Equal(24, Weapon.GIVE_ME_MY_MONEY_MAN(1000));
		Weapon.SetWeapon(5);
		// Weapon 5 and level 3 together turn the same argument 100 into 25 instead of 7.
		Global.CUR_LEVEL = 3;
		Assert.Equal(25, Weapon.GIVE_ME_MY_MONEY_MAN(100));
	}

	[Fact]
	public void ZombieHealthGrowsWithTheLevel()
	{
		Assert.Equal(100f, Zombie.GET_HELTH(0, 1));
		// The first argument also counts: (10,5) gives 1600 but (5,6) gives only 1200.
		Assert.Equal(1600f, Zombie.GET_HELTH(10, 5));
		Assert.Equal(1200f, Zombie.GET_HELTH(5, 6));
		Assert.Equal(16500f, Zombie.GET_HELTH(14, 15));
	}

	[Fact]
	public void EachWeaponNumberBuysAndReadsItsOwnFlag()
	{
		// Prefs are cleared on each pass, so only the current number's flag is set. Weapon 0 still
		// reads as bought after DeleteAll, and the inner check runs up to 19 to cover the
		// neighbours.
		for (int number = 1; number < 19; number++)
		{
			PlayerPrefs.DeleteAll();
			Global.BUY_WEAPON(number);
			for (int other = 0; other < 20; other++)
				Assert.Equal(other == 0 || other == number, Global.IS_WEAPON_BOUGHT(other));
		}
	}

	[Fact]
	public void SoundAndMusicAreSavedAsOffFlags()
	{
		Assert.True(Global.IS_SOUND_ON());
		Assert.True(Global.IS_MUSIC_ON());
		Global.SET_SOUND(false);
		Global.SET_MUSIC(false);
		// Switching sound and music off stores 1 under the ON keys, and the defaults read as on.
		Assert.Equal(1, PlayerPrefs.GetInt("SOUND_ON"));
		Assert.Equal(1, PlayerPrefs.GetInt("MUSIC_ON"));
		Assert.False(Global.IS_SOUND_ON());
		Assert.False(Global.IS_MUSIC_ON());
		Global.SET_SOUND(true);
		Assert.True(Global.IS_SOUND_ON());
	}

	[Fact]
	public void GrenadeKillsWithinFiveUnitsAndPaysTheMultiKillBonus()
	{
		Play(StartRun);
		Global.CUR_LEVEL = 2;
		Global.Grenades = 1;
		// At level 2 with one grenade, the touch must kill three zombies. The zombie at index 2
		// plays fall, the one at index 3 keeps its health, and the three kills pay 360.
		Zombies(0, 3, 1, 5, -1, 7, 6, 5);
		Play("touch 500 30; wait 1");
		Assert.Equal(3, Global.killedMonsters);
		Assert.Equal(0, Global.Grenades);
		Assert.Equal("fall", ZombieMovement.zombies[2].animation.played);
		Assert.True(ZombieMovement.health[3] > 0);
		Assert.Equal(360, Global.GET_MONEY());
		Assert.Contains("Message: 3 Kills! +360$", Play("show"));
	}

	[Fact]
	public void APerkSitsInOneSlotOnlyAndOneStartDistancePerkAtATime()
	{
		for (int perk = 1; perk < 8; perk++) Global.PERK_OPEN(perk);
		// Perk 6 is placed in slot 1 before the menu opens. Putting it in again must show no
		// UsePerk dialog, slot 2 takes perk 1, and slot 1 keeps 6.
		PlayerPrefs.SetInt("PERKULYA1", 6);
		Play("wait 25; touch 720 264; wait 25");
		Assert.DoesNotContain("UsePerk [", Play("touch 500 298; wait 15; touch 500 413; wait 15; show"));
		Play("touch 500 67; wait 15; touch 520 336; wait 25");
		Assert.Equal(1, Global.PERKNUM2);
		Assert.DoesNotContain("UsePerk [", Play("touch 560 264; wait 25; touch 500 67; wait 15; show"));
		Assert.Equal(6, Global.PERKNUM1);
	}

	[Fact]
	public void BuyingAPerkForGoldChargesThatPerksGold()
	{
		Global.SET_GOLD(12);
		Play("wait 25; touch 560 264; wait 25; touch 500 240; wait 15; touch 680 336; wait 15");
		Assert.True(Global.IS_PERK_OPENED(4));
		// 12 gold minus the price leaves 9, so perk 4 costs 3 gold.
		Assert.Equal(9, Global.GET_GOLD());
	}

	[Fact]
	public void LevelRisesOnlyPastItsThreshold()
	{
		// Each entry is the distance for levels 2 to 14. At exactly the threshold the level stays
		// the same, and 0.01 past it the next level's scene loads within three frames.
		int[] thresholds = { 1000, 1600, 2300, 3000, 4000, 5000, 6100, 7300, 8600, 10000, 11500, 13100, 15000 };
		Play(StartRun + "; touch 20 20; wait 1");
		for (int level = 2; level < 15; level++)
		{
			Global.CUR_LEVEL = level;
			Global.METRES = thresholds[level - 2];
			Play("wait 1");
			Assert.Equal(level, Global.CUR_LEVEL);
			Global.METRES += 0.01f;
			Assert.Contains("scene " + (level + 1) + "lvl", Play("wait 3"));
		}
	}

	[Fact]
	public void ShopOpensADialogWhenMoneyOrGoldIsTooLittle()
	{
		Global.SET_MONEY(1000);
		Global.SET_GOLD(1);
		// Times repeats the step four times. The asserts expect the dialogs to open and close
		// while money stays 1000 and gold stays 1.
		Play("wait 25; touch 100 160; wait 50; " + Times(4, "touch 720 200; wait 15"));
		string screen = Play("touch 680 345; wait 2; show");
		Assert.Contains("youdonthavesilver [youdonthavesilver]", screen);
		Assert.Contains("MoneyGold: 1000", screen);
		Assert.DoesNotContain("youdonthavesilver [", Play("key Escape; wait 50; show"));
		Assert.Contains("youdonthave [youdonthave]", Play("touch 680 420; wait 50; show"));
		Assert.DoesNotContain("youdonthave [", Play("touch 520 312; wait 50; show"));
		Assert.Contains("bygold_back [bygold_back]", Play("touch 680 420; wait 50; touch 280 312; wait 2; show"));
		Assert.False(Global.IS_WEAPON_BOUGHT(4));
		Assert.Equal(1000, Global.GET_MONEY());
		Assert.Equal(1, Global.GET_GOLD());
	}

	[Fact]
	public void ConfirmedPurchaseIsConsumedThenAddsThePacksGold()
	{
		Play("wait 25; touch 100 160; wait 50; touch 660 50; wait 50; touch 660 226; wait 1");
		// Clearing the output keeps only the purchase event's messages for the check below.
		printed.GetStringBuilder().Clear();
		// A success event alone adds no gold, and only the consume event adds the 1000.
		GoogleIABManager.purchaseSucceededEvent(new GooglePurchase());
		Assert.Contains("billing stand-in: gold1000 not consumed", printed.ToString());
		Assert.Equal(0, Global.GET_GOLD());
		GoogleIABManager.consumePurchaseSucceededEvent(new GooglePurchase());
		Assert.Equal(1000, Global.GET_GOLD());
	}

	[Fact]
	public void SteeringFollowsTheTiltOnlyWhenChosenElseTouches()
	{
		Global.SET_ACCELER(true);
		Play(StartRun + "; tilt 0.5 4; touch 100 300 4");
		// With tilt chosen, the tilt decides the result, 0.2. Without it, the same touch gives
		// 0.08.
		Assert.Equal(0.2f, PlayerMovement.Serfing, 3);
		Global.SET_ACCELER(false);
		Play("touch 100 300 4");
		Assert.Equal(0.08f, PlayerMovement.Serfing, 3);
	}

	[Fact]
	public void SecondChanceRestoresHealthOnceAndBonusMagnetPays()
	{
		PlayerPrefs.SetInt("PERKULYA1", 1);
		PlayerPrefs.SetInt("PERKULYA2", 2);
		Play(StartRun);
		// After 498 frames health is back to 20, and the 100$ bonus arrives one frame later. A
		// second fall to 1 health ends in the Death scene.
		PlayerMovement.HEALTH = 1;
		Zombies(0, 0.9f);
		Play("wait 498");
		Assert.Equal(20, PlayerMovement.HEALTH);
		Assert.Equal(0, Global.GET_MONEY());
		Assert.Contains("Message: Bonus: +100$", Play("wait 1; show"));
		Assert.Equal(100, Global.GET_MONEY());
		PlayerMovement.HEALTH = 1;
		Zombies(0, 0.9f);
		Assert.Contains("scene Death", Play("wait 60"));
	}

	[Fact]
	public void DodgerSteersFasterAndDoubleDamageDoublesBloodHits()
	{
		PlayerPrefs.SetInt("PERKULYA1", 4);
		PlayerPrefs.SetInt("PERKULYA2", 3);
		Play(StartRun + "; key D");
		Assert.Equal(0.075f, PlayerMovement.Serfing, 4);
		float most = 0;
		for (int shot = 0; shot < 30; shot++)
		{
			Zombies(0, 5);
			// Health and the clip count are reset before every shot, so each difference is one
			// hit. The largest hit must exceed 300 times DAMAGE_MAX.
			ZombieMovement.health[0] = 100000;
			Shooting.bulletNumber = 7;
			Play("wait 36; key Space");
			most = Math.Max(most, 100000 - ZombieMovement.health[0]);
		}
		Assert.True(most > Weapon.DAMAGE_MAX * 300);
	}

	[Fact]
	public void EmptyClipReloadsFromSpareAmmoAfterTheRechargeTime()
	{
		Play(StartRun);
		Zombies();
		// Seven shots, a touch and 125 frames leave the clip count at 0. One frame later the
		// screen shows Amo: 7 and addAmo is 0.
		Play(Times(7, "wait 36; key Space") + "; touch 740 40; wait 125");
		Assert.Equal(0, Shooting.bulletNumber);
		Assert.Contains("Amo: 7", Play("wait 1; show"));
		Assert.Equal(0, Global.addAmo);
	}

	[Fact]
	public void LightningBlinksWithSoundOn()
	{
		Play(StartRun);
		Light lightning = GameObject.Find("Molniya").light;
		// The loop allows up to 10000 frames and adds zombies each frame until the light turns on.
		// The light must be off again four frames later.
		for (int frame = 0; frame < 10000 && !lightning.enabled; frame++)
		{
			Zombies();
			Play("wait 1");
		}
		Assert.True(lightning.enabled);
		Assert.True(GameObject.Find("WolvesSound").audio.isPlaying);
		Play("wait 4");
		Assert.False(lightning.enabled);
	}
}
