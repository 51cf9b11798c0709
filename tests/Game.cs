using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts keep static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the host does, on fresh saved data and static fields, and plays typed commands.
public abstract class Game
{
	protected const string StartRun = "wait 25; touch 600 400; wait 2";
	protected StringWriter printed = new StringWriter();

	protected Game()
	{
		PlayerPrefs.DeleteAll();
		Global.METRES = 0;
		Global.CURRENT_WEAPON = 0;
		Global.IS_NOT_PAUSED = true;
		Global.CUR_LEVEL = 1;
		Global.addAmo = 0;
		Global.Grenades = 0;
		Global.Medkits = 0;
		Global.killedMonsters = 0;
		Global.GOLD_PURCHAISING = 0;
		Global.PERKNUM1 = 0;
		Global.PERKNUM2 = 0;
		PlayerMovement.HEALTH = 20;
		PlayerMovement.Serfing = 0;
		Interface.MessageTimer = 0;
		// Handlers left by an earlier test would otherwise fire in this one.
		GoogleIABManager.purchaseSucceededEvent = null;
		GoogleIABManager.consumePurchaseSucceededEvent = null;
		// Fixed seed, so random spawn positions repeat between runs.
		UnityEngine.Random.InitState(7);
		// Redirected before Host.Start so its start output is caught too.
		Console.SetOut(printed);
		Host.Start();
	}

	// Commands as typed to the host, split by "; "; returns what the game printed meanwhile.
	protected string Play(string commands)
	{
		printed.GetStringBuilder().Clear();
		Host.Play(new StringReader(commands.Replace("; ", "\n")));
		return printed.ToString();
	}

	protected static string Times(int count, string commands)
	{
		return string.Join("; ", Enumerable.Repeat(commands, count));
	}

	// Puts the zombies far off, but the first ones at the given x, z pairs.
	protected static void Zombies(params float[] xz)
	{
		for (int i = 0; i < ZombieMovement.zombies.Length; i++)
			ZombieMovement.zombies[i].transform.position = 2 * i < xz.Length ? new Vector3(xz[2 * i], 0, xz[2 * i + 1]) : new Vector3(50, 0, 100);
	}
}
