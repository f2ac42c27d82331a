using UnityEngine;



public class GameManager : MonoBehaviour {

	public Texture2D deadTexture;


	// Use this for initialization
	public virtual void Awake () {
		// Keeps the first manager alive across LoadLevel, so key input and death handling carry over
		// after a restart; the reloaded level's own manager goes again, so only one of them runs.
		if (FindObjectsOfType(typeof(GameManager)).Length > 1) Destroy(this.gameObject);
		else DontDestroyOnLoad(this);
		
		Globals.dead = false;
	}
	
	public virtual void Start () {
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
		if (Input.GetKey ("escape")) Application.Quit ();
		
		if(Input.GetKeyDown ("1")) Globals.activeWeapon = 0;
		if(Input.GetKeyDown ("2")) {
			if(Globals.hasWeapon01 == true) Globals.activeWeapon = 1;
			}
		if(Input.GetKeyDown ("3")) {
			if(Globals.hasWeapon02 == true) Globals.activeWeapon = 2;
			}
		if(Input.GetKeyDown ("4")) {
			if(Globals.hasWeapon03 == true) Globals.activeWeapon = 3;
			}
		if(Input.GetKeyDown ("5")) {
			if(Globals.hasWeapon04 == true) Globals.activeWeapon = 4;
			}

		// A time scale of 0 halts the game until RestartLevel sets it back to 1.
		if(Globals.playerHealth <= 0) {
			Globals.dead = true;
			Time.timeScale = 0;
			}
				
		// Clamped each frame, so pickups can overshoot for at most one frame before the cap of 150
		// applies.
		if(Globals.playerHealth >= 150) {
			Globals.playerHealth = 150;
			}
			
		if(Input.GetMouseButtonDown(0)) {
			if(Globals.dead == true) RestartLevel();
			}
			
		if(Globals.Ammo01 >= 100) { Globals.Ammo01 = 100; }
		if(Globals.Ammo02 >= 300) { Globals.Ammo02 = 300; }
		if(Globals.Ammo03 >= 75) { Globals.Ammo03 = 75; }
		if(Globals.Ammo04 >= 999) { Globals.Ammo04 = 999; }
		if(Globals.Ammo05 >= 5) { Globals.Ammo05 = 5; }
	}
	
	public virtual void OnGUI() {
		if(Globals.dead == true) {
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), deadTexture);
		}
	}
	
	public virtual void RestartLevel() {
		Globals.playerHealth = 100;
		Globals.Ammo01 = 0;
		Globals.Ammo02 = 0;
		Globals.Ammo03 = 0;
		Globals.Ammo04 = 0;
		Globals.Ammo05 = 0;
		Globals.activeWeapon = 0;
		Globals.hasWeapon01 = false;
		Globals.hasWeapon02 = false;
		Globals.hasWeapon03 = false;
		Globals.hasWeapon04 = false;
		
		// This must be reset before reloading, or the reloaded level would stay frozen.
		Time.timeScale = 1;
		
		Application.LoadLevel(Application.loadedLevel);
	}
}
