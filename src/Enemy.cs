/*
 * Enemy AI: it finds the object named Character and wakes once the player comes within 10 units.
 * It then walks toward the player until minDistance, flips between two sprite textures while
 * walking, and fires through its weapon's EnemyShooting on a timer. When health reaches zero or
 * less, it spawns gibs and Spawntype, rolls one of three drop outcomes and destroys itself.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
[AddComponentMenu("Enemy/Enemy'AI'")]
public class Enemy : MonoBehaviour
{
	public int health;

	private int dropMode;

	public int rateoffire;

	public GameObject Ammo;

	public GameObject Spawntype;

	public GameObject Healthpack;

	public GameObject Gibs;

	private bool triggered;

	public GameObject Player;

	public float minDistance;

	private bool walking;

	private bool boss;

	public Texture2D Texture01;

	public Texture2D Texture02;

	private int activeTexture;

	public GameObject AlienSprite;

	private float distance;

	public float Speed;

	public GameObject weapon;

	private bool hasRendered;

	private bool hasShot;

	public Enemy()
	{
		health = 100;
		rateoffire = 4;
		minDistance = 4.5f;
		activeTexture = 1;
		hasRendered = true;
		hasShot = true;
	}

	public virtual void Start()
	{
		// The integer Range excludes its max, so this yields 0, 1 or 2: 1 drops ammo, 2 a
		// healthpack, 0 nothing.
		dropMode = UnityEngine.Random.Range(0, 3);
		if (GameObject.Find("Character"))
		{
			Player = GameObject.Find("Character");
		}
		else
		{
			MonoBehaviour.print("Character missing! ^^");
		}
	}

	public virtual void Update()
	{
		distance = Vector3.Distance(transform.position, Player.transform.position);
		if (health <= 0)
		{
			UnityEngine.Object.Instantiate(Gibs, transform.position, transform.rotation);
			UnityEngine.Object.Instantiate(Spawntype, transform.position, transform.rotation);
			MonoBehaviour.print("Enemy killed! :D");
			if (dropMode == 1)
			{
				UnityEngine.Object.Instantiate(Ammo, transform.position, transform.rotation);
				MonoBehaviour.print("Got it's Ammo");
			}
			else if (dropMode == 2)
			{
				UnityEngine.Object.Instantiate(Healthpack, transform.position, transform.rotation);
				MonoBehaviour.print("New healthpack!");
			}
			else
			{
				MonoBehaviour.print("Dropped nothing :(");
			}
			UnityEngine.Object.Destroy(base.gameObject);
		}
		if (triggered == true && distance > minDistance)
		{
			transform.Translate(0f, 0f, 0.01f * Speed);
		}
		if (hasRendered == true)
		{
			// hasRendered stays false for the whole walk loop, because it is set back to true and
			// cleared again without a frame passing, so only one AnimateWalk runs at a time.
			StartCoroutine(AnimateWalk());
		}
		if (distance < 10f)
		{
			// triggered is never cleared, and it is set after the move check, so walking begins
			// the frame after the player first comes within 10 units.
			triggered = true;
		}
		if (hasShot == true)
		{
			StartCoroutine(Fire());
		}
	}

	public virtual IEnumerator AnimateWalk()
	{
		while (triggered == true && distance > minDistance)
		{
			hasRendered = false;
			AlienSprite.renderer.material.mainTexture = Texture02;
			yield return new WaitForSeconds(0.1f);
			AlienSprite.renderer.material.mainTexture = Texture01;
			yield return new WaitForSeconds(0.1f);
			hasRendered = true;
		}
	}

	public virtual IEnumerator Fire()
	{
		if (triggered == true)
		{
			hasShot = false;
			((EnemyShooting)weapon.GetComponent(typeof(EnemyShooting))).Shoot();
			if (Globals.nightmare)
			{
				// Four times as often: the default 4 gives 1 s.
				yield return new WaitForSeconds(rateoffire / 4f);
			}
			else
			{
				// Normal mode waits the full rateoffire seconds, 4 by default, before hasShot
				// allows the next Fire.
				yield return new WaitForSeconds(rateoffire);
			}
			hasShot = true;
		}
	}

	public virtual void Main()
	{
	}
}
