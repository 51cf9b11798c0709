/// <summary>
/// Gives the numbers for each kind of zombie: health from a kind id and a level, speed from a kind
/// id, and the list of kinds that make up a level. ZombieMovement reads the list for
/// Global.CUR_LEVEL, so entry i of that list is the kind of the scene object Monster(i+1), and then
/// asks for that kind's health and speed.
/// </summary>
public static class Zombie
{
	public static float GET_HELTH(int ZOMBIE_ID, int LEVEL)
	{
		float health=0;
		// An id below 0 or above 14 matches no line, so its health stays 0.
		if(ZOMBIE_ID>=0 && ZOMBIE_ID<6)	health=100;		//Usual
		if(ZOMBIE_ID==6)	health=120;		//NevidimkaOneHel
		if(ZOMBIE_ID==7)	health=130;		//Biomutant
		if(ZOMBIE_ID==8)	health=120;		//NevidimkaTwoHel
		if(ZOMBIE_ID==9)	health=120;		//Gray
		if(ZOMBIE_ID==10)	health=200;		//Boss
		if(ZOMBIE_ID==11)	health=210;		//Fat
		if(ZOMBIE_ID==12)	health=250;		//FlyZombieHel
		if(ZOMBIE_ID==13)	health=150;		//Hell
		if(ZOMBIE_ID==14)	health=550;		//Underwater

		// Level 1 and any level outside 2..15 leave the base health as it is. For example, kind 7
		// on level 5 gets 130 * 8 = 1040.
		if(LEVEL==2)	health=health*2;
		if(LEVEL==3)	health=health*4;
		if(LEVEL==4)	health=health*6;
		if(LEVEL==5)	health=health*8;
		if(LEVEL==6)	health=health*12;
		if(LEVEL==7)	health=health*14;
		if(LEVEL==8)	health=health*16;
		if(LEVEL==9)	health=health*18;
		if(LEVEL==10)	health=health*20;
		if(LEVEL==11)	health=health*22;
		if(LEVEL==12)	health=health*24;
		if(LEVEL==13)	health=health*26;
		if(LEVEL==14)	health=health*28;
		if(LEVEL==15)	health=health*30;

		return health;
	}
	
	public static float GET_SPEED(int ZOMBIE_ID)
	{
		float speed=0;
		if(ZOMBIE_ID>=0 && ZOMBIE_ID<6)	speed=0.010f;		//Usual
		if(ZOMBIE_ID==6)	speed=0.010f;		//NevidimkaOneHel
		if(ZOMBIE_ID==7)	speed=0.040f;		//Biomutant
		if(ZOMBIE_ID==8)	speed=0.030f;		//NevidimkaTwoHel
		if(ZOMBIE_ID==9)	speed=0.020f;		//Gray
		// ZombieMovement steps a live zombie by -0.05 - speed on z, so the negative value here
		// slows this kind to 0.03 a step, where kind 0 moves 0.06.
		if(ZOMBIE_ID==10)	speed=-0.020f;		//Boss
		if(ZOMBIE_ID==11)	speed=0.050f;		//Fat
		if(ZOMBIE_ID==12)	speed=0.040f;		//FlyZombieHel
		if(ZOMBIE_ID==13)	speed=0.100f;		//Hell
		if(ZOMBIE_ID==14)	speed=0.0001f;		//Underwater
		return speed;
	}
		
	public static int[] GET_ZOMBIES_ID_FROM_LEVEL(int LEVEL)
	{
		// A level outside 1..15 gets an empty list, which leaves ZombieMovement with no zombies at
		// all.
		int[] zombies=new int[0];
		
		if(LEVEL==1)	zombies= new int [10]{0,1,2,	0,1,2,	0,1,2,	0};
		if(LEVEL==2)	zombies= new int [11]{0,1,7,	0,1,7,	0,1,7,	0,1};
		if(LEVEL==3)	zombies= new int [12]{5,6,7,	5,6,7,	5,6,7,	5,6,7};
		if(LEVEL==4)	zombies= new int [13]{4,5,6,8,	4,5,6,8, 4,5,6,8,	4};
		if(LEVEL==5)	zombies= new int [14]{7,5,6,8,	7,5,6,8, 7,5,6,8, 7,5};
		if(LEVEL==6)	zombies= new int [15]{9,5,6,8,	9,5,6,8, 9,5,6,8, 9,5,6};
		
		if(LEVEL==7)	zombies= new int [16]{1,3,6,9,10,	1,3,6,9,10, 1,3,6,9,10, 1};
		if(LEVEL==8)	zombies= new int [17]{4,5,6,8,10,	4,5,6,8,10, 4,5,6,8,10, 4,5};
		if(LEVEL==9)	zombies= new int [18]{8,10,		8,10,	8,10,	8,10,	8,10,	8,10,	8,10,	8,10,	8,10};
		if(LEVEL==10)	zombies= new int [10]{12,11,8,		12,11,8,	12,11,8,	12};
		if(LEVEL==11)	zombies= new int [9]{1,2,8,11,12,	1,2,8,11};
		if(LEVEL==12)	zombies= new int [9]{4,6,7,9,13,		4,6,7,9};
		if(LEVEL==13)	zombies= new int [9]{4,6,7,11,13,	4,6,7,11};
		if(LEVEL==14)	zombies= new int [10]{1,8,11,12,14,		1,8,11,12,14};
		if(LEVEL==15)	zombies= new int [10]{1,8,11,12,14,	1,8,11,12,14};

		return zombies;
	}
}	
