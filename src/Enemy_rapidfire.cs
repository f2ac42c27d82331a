/*
 * Drives one enemy: each frame it measures distance to the player, spawns gibs and an optional
 * drop at zero health, and otherwise walks toward the player, animates and fires. The flags
 * hasRendered and hasShot stop Update from starting another animation or firing coroutine while
 * one is still waiting.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("Enemy/Enemy'AI'")]
public class Enemy_rapidfire : MonoBehaviour {

	public int health = 100;
	private int dropMode;

	public GameObject Ammo;
	public GameObject Healthpack;
	public GameObject Gibs;
	
	private bool triggered = true;
	public GameObject Player;
	public float minDistance = 4.5f;
	
	private bool walking;
	
	public Texture2D Texture01;
	public Texture2D Texture02;
	private int activeTexture = 1;
	
	public GameObject AlienSprite;

	private float distance;
	public float Speed;
	
	public GameObject weapon;
	private bool hasRendered = true, hasShot = true;


	// Use this for initialization
	public virtual void Start () {
		// Integer Range excludes the upper bound, so dropMode is 0, 1 or 2; the death switch maps
		// 1 to Ammo, 2 to Healthpack and 0 to nothing.
		dropMode = Random.Range(0, 3);
		
		if(GameObject.Find("Character")) {
			Player = GameObject.Find("Character");
			} else {
				print("Character missing! ^^");
			}
	}
	
	// Update is called once per frame
	public virtual void Update () {
		//Reference the position of the player
		distance = Vector3.Distance(transform.position, Player.transform.position);
	
	//1) React on being hit - either die or trigger
		//Die
		if(health <= 0) {
			Instantiate(Gibs, transform.position, transform.rotation);
			print("Enemy killed! :D");
			
			switch(dropMode) {
			case 1: Instantiate(Ammo, transform.position, transform.rotation);
				print("Got it's Ammo");
				break;
			case 2: Instantiate(Healthpack, transform.position, transform.rotation);
				print("New healthpack!");
				break;
			default: print("Dropped nothing :(");
				break;
			   }
			
			// Destroy takes effect after the current frame's updates, so the rest of Update still
			// runs this frame.
			Destroy(this.gameObject);
		}

	
	//2) Walk towards player
		if(triggered == true && distance > minDistance) {
			// Moves along the object's own forward axis by 0.01 × Speed each frame, so Speed 5
			// gives 0.05 units per frame.
			transform.Translate(0, 0, 0.01f * Speed);
			}
			
	//3) Animate
		if(hasRendered == true) StartCoroutine(AnimateWalk());
		
	//4) Shoot
		if(distance < 7) {
			triggered = true;
			}
			
		if(hasShot == true) StartCoroutine(Fire());
	}
	
	// Animate Walk
	public virtual IEnumerator AnimateWalk() {
			
		// hasRendered stays false through each 0.2-second texture swap; once the player is within
		// minDistance the loop ends.
		while(triggered == true && distance > minDistance) {
			hasRendered = false;
			AlienSprite.renderer.material.mainTexture = Texture02;
			yield return new WaitForSeconds(0.1f);
			AlienSprite.renderer.material.mainTexture = Texture01;
			yield return new WaitForSeconds(0.1f);
			hasRendered = true;
		}
	}
	
	// Fire Weapon
	public virtual IEnumerator Fire() {
		if(triggered == true) {
			// hasShot stays false for the 4-second wait, so Shoot is called at most once every 4
			// seconds.
			hasShot = false;
			weapon.GetComponent<EnemyShooting>().Shoot();
			yield return new WaitForSeconds (4.0f);
			hasShot = true;
		}
	}
}
