/*
 * Drives the in-game HUD. Start sizes the GUIText elements to screen height and caches them, and
 * FixedUpdate refreshes ammo, distance, grenades, medkits and money or shows the pause overlay.
 * OnGUI places invisible buttons over the HUD for ammo, grenades, medkits, pausing and leaving the
 * run. SetMessage is the shared call that Explode and the buttons use to show a short-lived
 * message.
 */
using UnityEngine;

public class Interface : MonoBehaviour {

	GameObject Amo;
	GameObject addAmo;
	GameObject Metres;
	GameObject Grenades;
	GameObject Health;
	GameObject Money;
	GameObject Message;
	GameObject Pause;
	GameObject PauseScreen;
	GameObject PauseMainMenu;
	
	public static float MessageTimer=0;
	
	void Start () {
		
		GameObject.Find ("Metres").guiText.fontSize=Screen.height/20;
		GameObject.Find ("Grenades").guiText.fontSize=Screen.height/15;
		GameObject.Find ("Health").guiText.fontSize=Screen.height/15;
		GameObject.Find ("Amo").guiText.fontSize=Screen.height/15;
		GameObject.Find ("AddAmo").guiText.fontSize=Screen.height/25;
		GameObject.Find ("MONEY").guiText.fontSize=Screen.height/15;
		
		
		
		Amo=GameObject.Find ("Amo");
		addAmo=GameObject.Find ("AddAmo");
		Metres=GameObject.Find ("Metres");
		Grenades=GameObject.Find ("Grenades");
		Health=GameObject.Find ("Health");
		Money=GameObject.Find ("MONEY");
		Message=GameObject.Find ("Message");
		
		Pause=GameObject.Find ("PAUSE");
		PauseScreen=GameObject.Find ("PAUSESCREEN");
		PauseMainMenu=GameObject.Find ("PAUSEMAINMENU");
		Message.guiText.fontSize=Screen.height/10;
		Pause.guiText.fontSize=Screen.height/10;
	}
	
	void FixedUpdate () {
		if (Global.IS_NOT_PAUSED) {
		
		Amo.guiText.text=Shooting.bulletNumber.ToString ();
		addAmo.guiText.text=Global.addAmo.ToString ()+"/";
		Metres.guiText.text=Global.METRES.ToString ("###,00")+"m";
		Grenades.guiText.text=Global.Grenades.ToString();
		Health.guiText.text=Global.Medkits.ToString();
		
	
			// The timer only runs while unpaused. Starting from 20, it reaches 1520 on the 75th
			// step, exceeds 1500 and resets to 0, which hides the message.
			if(MessageTimer>0){
		
				MessageTimer+=20;
			}

			if(MessageTimer>1500){
				MessageTimer=0;
			}
			

		Money.guiText.text=Global.GET_MONEY().ToString ()+"$";

		
		if(MessageTimer>0){
			Message.guiText.enabled=true;
		}else{
			
			GameObject.Find("Message").guiText.enabled=false;
			
		}
		Pause.guiText.enabled=false;
		PauseScreen.guiTexture.enabled=false;
		PauseMainMenu.guiTexture.enabled=false;
		}else{
			Pause.guiText.enabled=true;
			PauseScreen.guiTexture.enabled=true;
			PauseMainMenu.guiTexture.enabled=true;
			
		}
	}
	
	void OnGUI(){
		
		// A fully transparent colour makes the buttons below invisible, so they act as touch areas
		// over the HUD graphics and their labels are never seen.
		GUI.color=new Color(0,0,0,0);


		
		
		if(Global.IS_NOT_PAUSED){
			if(GUI.Button(new Rect(Screen.width*0.846f,0,Screen.width*0.14f,Screen.height*0.18f),"fghfgh")){
				
				// The purchase only happens when the balance covers Weapon.AMO_COST; the cost is
				// then subtracted through ADD_MONEY with a negated value.
				if(Global.GET_MONEY()>= Weapon.AMO_COST){
					
					Shooting.RecoverAmo();
					
					Global.ADD_MONEY(Weapon.AMO_COST*-1);
					
					SetMessage("-"+Weapon.AMO_COST.ToString()+"$");
					
				}else{
					SetMessage("Not Enough Money!");
				}
				
			}
			
			
			if(GUI.Button(new Rect(Screen.width*0.57f,0,Screen.width*0.12f,Screen.height*0.12f),"fghfgh")){
				
				if(Global.Grenades>0){
					// The blast point is straight ahead at x 0 and a random z between 4 and 6.
					Explode.Bang(new Vector3(0,0,Random.Range (4f,6f)));
					Global.Grenades--;
				}else{
					SetMessage("You Have No Grenades!");
				}
			}
			if(GUI.Button(new Rect(Screen.width*0.7f,0,Screen.width*0.14f,Screen.height*0.12f),"fghfgh")){
				
				if(Global.Medkits>0){
					PlayerMovement.RecoverHealth();
					Global.Medkits--;
				}else{
					SetMessage("You Have No Medicaments!");
				}
				
			}		
		}
		
		// The pause button is drawn in both states, so the same tap pauses and resumes.
		if(GUI.Button(new Rect(Screen.width*0.01f,0,Screen.width*0.05f,Screen.height*0.1f),"fghfgh")){
			
			Global.IS_NOT_PAUSED=!Global.IS_NOT_PAUSED;
			
		}
		
		// Only while the game is paused does this area load the Death scene, ending the run.
		if(!Global.IS_NOT_PAUSED)
			if(GUI.Button(new Rect(Screen.width*0.3f,Screen.height*0.7f,Screen.width*0.4f,Screen.height*0.2f),"fghfgh")){
				
				Application.LoadLevel("Death");
				
			}
		}
	
	
	public static void SetMessage(string MessageText)
	{
		GameObject.Find("Message").guiText.text=MessageText;
		MessageTimer=20;
		
	}

}
