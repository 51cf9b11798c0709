/*
 * Holds the stats of the one weapon currently in use as global static fields and turns them into a
 * money reward. SetWeapon takes a slot number from 0 to 18 and overwrites every field with that
 * weapon's fixed values. GIVE_ME_MY_MONEY_MAN then reads those fields, together with
 * Global.CUR_LEVEL, to compute a payout for a zombie of a given health. SetWeapon must run before
 * the reward is computed, since the fields start at zero and every caller shares them.
 */
using UnityEngine;
using System;

public static class Weapon
{
	/// <summary>
	/// The order here differs from the slot numbers used by SetWeapon: slot 0 is Beretta93, while
	/// TYPE.Beretta93 has value 1, so casting KIND to int does not give the slot.
	/// </summary>
	public enum TYPE{	Glock17,
						Beretta93,
						Colt,
						HKump,
						MP5,
						AK1,
						AK2,
						UZI,
						Vintorez,
						FNP90,
						SawedOffSG,
						CMSG,
						M16,
						Rocket,
						QBZ,
						REALRifle,
						IonRifle,
						PlasmaGun,
						GausGun
					};
	public static TYPE KIND=TYPE.Glock17;
	/// <summary>
	/// Equals both the 19 TYPE members and the 19 slots, 0 to 18, that SetWeapon recognises.
	/// </summary>
	public static int HOWMANYWEAPONS=19;
	/// <summary>
	/// These fields describe one weapon at a time and hold zeros until SetWeapon has run.
	/// </summary>
	public static float ACCURACY=0f; 
	public static float DAMAGE_MIN=0f; 
	public static float DAMAGE_MAX=0f; 
	public static int HOLDER=0; 
	public static float RATE=0f; 
	public static int NUMBER=0; 
	public static int COST_MONEY=0; 
	public static int COST_GOLD=0; 
	public static Vector3 DEFAULT_POSITION=new Vector3(0f,0f,0f);
	public static int RECHARGE_TIME=0;
	public static int AMO_COST=0;
	public static float PRIZE_KOEF=0f;

	/// <summary>
	/// Each if compares NUM with one slot and assigns every field. A NUM outside 0 to 18 matches
	/// none, so the previous weapon's values stay in place.
	/// </summary>
	public static void SetWeapon(int NUM)
	{
		if(NUM==0)
		{
			KIND=TYPE.Beretta93;
			ACCURACY=0.90f; 
			DAMAGE_MIN=0.78f; 
			DAMAGE_MAX=0.86f; 
			HOLDER=7; 
			RATE=714f; 
			NUMBER=0; 
			COST_MONEY=0; 
			COST_GOLD=0; 
			DEFAULT_POSITION=new Vector3(0.175f,-0.170f,0.390f);
			RECHARGE_TIME=2500;
			AMO_COST=0;
			PRIZE_KOEF=2f;
		}

		if(NUM==1)
		{
			KIND=TYPE.Glock17;
			ACCURACY=0.95f; 
			DAMAGE_MIN=0.88f; 
			DAMAGE_MAX=0.92f; 
			HOLDER=12; 
			RATE=600f; 
			NUMBER=1; 
			COST_MONEY=0; 
			COST_GOLD=0; 
			DEFAULT_POSITION=new Vector3(0.175f,-0.170f,0.390f);
			RECHARGE_TIME=2500;
			AMO_COST=0;
			PRIZE_KOEF=3f;
		}
		
		
		if(NUM==2) //COLT
		{
			KIND=TYPE.Colt;
			ACCURACY=0.98f; 
			DAMAGE_MIN=0.92f; 
			DAMAGE_MAX=1.30f; 
			HOLDER=5; 
			RATE=1111f; 
			NUMBER=2; 
			COST_MONEY=0; 
			COST_GOLD=0; 
			DEFAULT_POSITION=new Vector3(0.050f,-0.150f,0.290f);
			RECHARGE_TIME=4000;
			AMO_COST=0;
			PRIZE_KOEF=2.5f;
		}


		if(NUM==3) //HK
		{
			KIND=TYPE.HKump;
			ACCURACY=0.75f; 
			DAMAGE_MIN=0.98f; 
			DAMAGE_MAX=1.45f; 
			HOLDER=20; 
			RATE=300f; 
			NUMBER=2; 
			COST_MONEY=600; 
			COST_GOLD=1; 
			DEFAULT_POSITION=new Vector3(0.124f,-0.195f,0.473f);
			RECHARGE_TIME=2500;
			AMO_COST=20;
			PRIZE_KOEF=1.5f;
		}

		if(NUM==4) //UZI
		{
			KIND=TYPE.UZI;
			ACCURACY=0.63f; 
			DAMAGE_MIN=0.88f; 
			DAMAGE_MAX=1.30f; 
			HOLDER=40; 
			RATE=90f; 
			NUMBER=2; 
			COST_MONEY=1200; 
			COST_GOLD=2; 
			DEFAULT_POSITION=new Vector3(0.170f,-0.220f,0.560f);
			RECHARGE_TIME=1500;
			AMO_COST=40;
			PRIZE_KOEF=1.8f;
		}
		
		
		if(NUM==5) //MP5
		{
			KIND=TYPE.MP5;
			ACCURACY=0.93f; 
			DAMAGE_MIN=1.78f; 
			DAMAGE_MAX=2.85f; 
			HOLDER=20; 
			RATE=330f; 
			NUMBER=2; 
			COST_MONEY=3600; 
			COST_GOLD=24; 
			DEFAULT_POSITION=new Vector3(0.170f,-0.190f,0.530f);
			RECHARGE_TIME=3500;
			AMO_COST=60;
			PRIZE_KOEF=1.8f;
		}

		if(NUM==6) //VINTOREZ
		{
			KIND=TYPE.Vintorez;
			ACCURACY=0.88f; 
			DAMAGE_MIN=2.75f; 
			DAMAGE_MAX=3.85f; 
			HOLDER=30; 
			RATE=380f; 
			NUMBER=2; 
			COST_MONEY=14400; 
			COST_GOLD=24; 
			DEFAULT_POSITION=new Vector3(0.170f,-0.210f,0.500f);
			RECHARGE_TIME=2500;
			AMO_COST=100;
			PRIZE_KOEF=2.2f;
		}

		if(NUM==7) //FNP90
		{
			KIND=TYPE.FNP90;
			ACCURACY=0.93f; 
			DAMAGE_MIN=2.48f; 
			DAMAGE_MAX=3.95f; 
			HOLDER=40; 
			RATE=360f; 
			NUMBER=2; 
			COST_MONEY=28800; 
			COST_GOLD=48; 
			DEFAULT_POSITION=new Vector3(0.170f,-0.200f,0.500f);
			RECHARGE_TIME=2500;
			AMO_COST=200;
			PRIZE_KOEF=2.2f;
		}

		if(NUM==8) //AK1
		{
			KIND=TYPE.AK1;
			ACCURACY=0.73f; 
			DAMAGE_MIN=3.78f; 
			DAMAGE_MAX=4.15f; 
			HOLDER=30; 
			RATE=380f; 
			NUMBER=2; 
			COST_MONEY=57600; 
			COST_GOLD=96; 
			DEFAULT_POSITION=new Vector3(0.170f,-0.200f,0.500f);
			RECHARGE_TIME=2500;
			AMO_COST=250;
			PRIZE_KOEF=2.5f;
		}

		if(NUM==9) //AK2
		{
			KIND=TYPE.AK2;
			ACCURACY=0.87f; 
			DAMAGE_MIN=4.48f; 
			DAMAGE_MAX=4.55f; 
			HOLDER=30; 
			RATE=380f; 
			NUMBER=2; 
			COST_MONEY=60000; 
			COST_GOLD=100; 
			DEFAULT_POSITION=new Vector3(0.170f,-0.200f,0.500f);
			RECHARGE_TIME=2000;
			AMO_COST=300;
			PRIZE_KOEF=2.7f;
		}
		
		if(NUM==10) //SawedOffSG
		{
			KIND=TYPE.SawedOffSG;
			ACCURACY=0.89f; 
			DAMAGE_MIN=10.48f; 
			DAMAGE_MAX=15.55f; 
			HOLDER=2; 
			RATE=1000f; 
			NUMBER=2; 
			COST_MONEY=60000; 
			COST_GOLD=100; 
			DEFAULT_POSITION=new Vector3(0.170f,-0.200f,0.500f);
			RECHARGE_TIME=3000;
			AMO_COST=50;
			PRIZE_KOEF=3.2f;
		}
		
		if(NUM==11)
		{
			KIND=TYPE.CMSG;
			ACCURACY=0.83f; 
			DAMAGE_MIN=5.48f; 
			DAMAGE_MAX=8.55f; 
			HOLDER=8; 
			RATE=600f; 
			NUMBER=2; 
			COST_MONEY=60000; 
			COST_GOLD=100; 
			DEFAULT_POSITION=new Vector3(0.130f,-0.160f,0.330f);
			RECHARGE_TIME=3000;
			AMO_COST=200;
			PRIZE_KOEF=2.8f;
		}
		
		if(NUM==12) //M16
		{
			KIND=TYPE.M16;
			ACCURACY=0.93f; 
			DAMAGE_MIN=5.48f; 
			DAMAGE_MAX=7.55f; 
			HOLDER=30; 
			RATE=380f; 
			NUMBER=2; 
			COST_MONEY=120000; 
			COST_GOLD=200; 
			DEFAULT_POSITION=new Vector3(0.170f,-0.250f,0.550f);
			RECHARGE_TIME=2000;
			AMO_COST=500;
			PRIZE_KOEF=2.8f;
		}

		if(NUM==13) //Rocket
		{
			KIND=TYPE.Rocket;
			ACCURACY=1.13f; 
			DAMAGE_MIN=30.48f; 
			DAMAGE_MAX=100.55f; 
			HOLDER=1; 
			RATE=6000f; 
			NUMBER=2; 
			COST_MONEY=120000; 
			COST_GOLD=200; 
			DEFAULT_POSITION=new Vector3(0.017f,-0.210f,0.350f);
			RECHARGE_TIME=4000;
			AMO_COST=100;
			PRIZE_KOEF=5.5f;
		}

		if(NUM==14) //QBZ
		{
			KIND=TYPE.QBZ;
			ACCURACY=0.73f; 
			DAMAGE_MIN=10.48f; 
			DAMAGE_MAX=12.55f; 
			HOLDER=50; 
			RATE=200f; 
			NUMBER=2; 
			COST_MONEY=240000; 
			COST_GOLD=400; 
			DEFAULT_POSITION=new Vector3(0.014f,-0.220f,0.46f);
			RECHARGE_TIME=2500;
			AMO_COST=700;
			PRIZE_KOEF=3.2f;
		}

		if(NUM==15) //REALRifle
		{
			KIND=TYPE.REALRifle;
			ACCURACY=0.99f; 
			DAMAGE_MIN=20.48f; 
			DAMAGE_MAX=60.55f; 
			HOLDER=40; 
			RATE=480f; 
			NUMBER=2; 
			COST_MONEY=480000; 
			COST_GOLD=800; 
			DEFAULT_POSITION=new Vector3(0.170f,-0.210f,0.46f);
			RECHARGE_TIME=2000;
			AMO_COST=1000;
			PRIZE_KOEF=3.5f;
		}

		if(NUM==16) //IonRifle
		{
			KIND=TYPE.IonRifle;
			ACCURACY=0.73f; 
			DAMAGE_MIN=30.48f; 
			DAMAGE_MAX=60.55f; 
			HOLDER=500; 
			RATE=150f; 
			NUMBER=2; 
			COST_MONEY=960000; 
			COST_GOLD=16000; 
			DEFAULT_POSITION=new Vector3(0.170f,-0.230f,0.46f);
			RECHARGE_TIME=7000;
			AMO_COST=2000;
			PRIZE_KOEF=3.5f;
		}

		if(NUM==17) //PlasmaGun
		{
			KIND=TYPE.PlasmaGun;
			ACCURACY=0.73f; 
			DAMAGE_MIN=40.48f; 
			DAMAGE_MAX=80.55f; 
			HOLDER=500; 
			RATE=180f; 
			NUMBER=2; 
			COST_MONEY=1920000; 
			COST_GOLD=32000; 
			DEFAULT_POSITION=new Vector3(0.110f,-0.160f,0.26f);
			RECHARGE_TIME=2000;
			AMO_COST=5000;
			PRIZE_KOEF=3.7f;
		}

		if(NUM==18) //GausGun
		{
			KIND=TYPE.GausGun;
			ACCURACY=0.93f; 
			DAMAGE_MIN=50.48f; 
			DAMAGE_MAX=100.55f; 
			HOLDER=800; 
			RATE=80f; 
			NUMBER=2; 
			COST_MONEY=3840000; 
			COST_GOLD=64000; 
			DEFAULT_POSITION=new Vector3(0.110f,-0.160f,0.26f);
			RECHARGE_TIME=2500;
			AMO_COST=10000;
			PRIZE_KOEF=4.2f;
		}
	}

	
	/// <summary>
	/// Reads the fields left by the last SetWeapon call, so the result depends on which weapon was
	/// chosen. The reward is the product of a level factor, an ammo-cost factor, an accuracy factor
	/// and PRIZE_KOEF.
	/// </summary>
	public static int GIVE_ME_MY_MONEY_MAN(float zombieHelth)
	{
		// Grows by 0.2 per level: level 1 gives 1.2 and level 5 gives 2.0.
		float LEVEL_KOEF=1f+(Global.CUR_LEVEL*2f)/10f;
		// The cast comes before the division so the fraction is kept; MP5, for example, gives
		// 60/20 = 3. Weapons with AMO_COST 0 give 0, which is raised to 1 so the product below
		// does not collapse to zero.
		float AMO_KOEF=(float)AMO_COST/HOLDER;
		if(AMO_KOEF==0)
			AMO_KOEF=1;

		// Ratio of level-scaled zombie health to the weapon's minimum damage times 100, weighted
		// by ACCURACY offset by 0.30. Example: Glock17 at level 1 against health 50 gives
		// 50/(0.88*100*0.65) ≈ 0.87.
		float ACCURACY_KOEF=(zombieHelth*Global.CUR_LEVEL)/(DAMAGE_MIN*100f*(ACCURACY-0.30f));
		// The chain rounds the ratio up to a whole number from 1 to 10, capping anything above 9
		// at 10. It works in sequence because each integer it assigns fails every later range; 2.4
		// becomes 3 and then matches nothing else.
		if(ACCURACY_KOEF<=1)	ACCURACY_KOEF=1;
		if((ACCURACY_KOEF>1)&&(ACCURACY_KOEF<=2))	ACCURACY_KOEF=2;
		if((ACCURACY_KOEF>2)&&(ACCURACY_KOEF<=3))	ACCURACY_KOEF=3;
		if((ACCURACY_KOEF>3)&&(ACCURACY_KOEF<=4))	ACCURACY_KOEF=4;
		if((ACCURACY_KOEF>4)&&(ACCURACY_KOEF<=5))	ACCURACY_KOEF=5;
		if((ACCURACY_KOEF>5)&&(ACCURACY_KOEF<=6))	ACCURACY_KOEF=6;
		if((ACCURACY_KOEF>6)&&(ACCURACY_KOEF<=7))	ACCURACY_KOEF=7;
		if((ACCURACY_KOEF>7)&&(ACCURACY_KOEF<=8))	ACCURACY_KOEF=8;
		if((ACCURACY_KOEF>8)&&(ACCURACY_KOEF<=9))	ACCURACY_KOEF=9;
		if(ACCURACY_KOEF>9)
			ACCURACY_KOEF=10;		
		// The int cast truncates the product. Continuing the Glock17 example: LEVEL_KOEF 1.2 ×
		// AMO_KOEF 1 × ACCURACY_KOEF 1 × PRIZE_KOEF 3 = 3.6, returned as 3.
		return (int)(LEVEL_KOEF*(AMO_KOEF*ACCURACY_KOEF*PRIZE_KOEF));
	}
}
