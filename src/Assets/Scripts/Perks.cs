/*
 * Maps a perk number from 1 to 7 to its name, description, silver price and gold price through
 * four parallel switch lookups that share one numbering. Any other number, 0 included, gives a
 * single space for the text lookups and 0 for both prices.
 */
using UnityEngine;

public static class Perks  {	
	public static string GET_NAME (int VALUE) 
	{
		switch (VALUE)
		{
			case 1: return "SECOND CHANCE";
			case 2: return "BONUS MAGNET";
			case 3: return "DOUBLE DAMAGE";
			case 4: return "DODGER";
			case 5: return "1000m START";
			case 6: return "3000m START";
			case 7: return "5000m START";
		}
		return " ";
	}
	
	public static string GET_DISCRIPTION (int VALUE) 
	{
		switch (VALUE)
		{
			case 1: return "Health recover after the death";
			case 2: return "Bonus Perk";
			case 3: return "You inflict double damage";
			case 4: return "You move more nimbly";
			case 5: return "You start from 1000 meters";
			case 6: return "You start from 3000 meters";
			case 7: return "You start from 5000 meters";
		}
		return " ";
	}

	/// <summary>
	/// Silver and gold prices keep no fixed ratio: perk 1 costs 600 silver per gold and perk 7
	/// costs 10000.
	/// </summary>
	public static int GET_COST_SILVER (int VALUE) 
	{
		switch (VALUE)
		{
			case 1: return 6000;
			case 2: return 5000;
			case 3: return 20000;
			case 4: return 2000;
			case 5: return 10000;
			case 6: return 50000;
			case 7: return 500000;
		}
		return 0;
	}
	
	public static int GET_COST_GOLD (int VALUE) 
	{
		switch (VALUE)
		{
			case 1: return 10;
			case 2: return 8;
			case 3: return 30;
			case 4: return 3;
			case 5: return 15;
			case 6: return 30;
			case 7: return 50;
		}
		return 0;
	}

}
