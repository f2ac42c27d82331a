/*
 * Same player bullet as Bullet, moving 0.01 × speed units forward each frame, except that a wall
 * hit also spawns the bullethole prefab alongside the flash and dust.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
[AddComponentMenu("Util/Bullet")]
public class Bullet2 : MonoBehaviour
{
	public int hitpoints;

	public float speed;

	public GameObject Blood;

	public GameObject Flash;

	public GameObject Dust;

	public GameObject bullethole;

	public GameObject Shell;

	public Bullet2()
	{
		hitpoints = 50;
		speed = 100f;
	}

	public virtual void Start()
	{
		UnityEngine.Object.Instantiate(Flash, transform.position, transform.rotation);
		UnityEngine.Object.Instantiate(Shell, transform.position, transform.rotation);
	}

	public virtual void Update()
	{
		// Each frame starts a fresh coroutine that moves the bullet once; its 0.01 s wait only
		// delays that coroutine's end, not the next step.
		StartCoroutine(bulletMovement());
	}

	public virtual void OnTriggerEnter(Collider collider)
	{
		if (collider.transform.tag == "Enemy")
		{
			if (collider.GetComponent(typeof(Enemy)))
			{
			}
			else
			{
				MonoBehaviour.print("Assign the 'Enemy'-Script to the NPC!!");
			}
			MonoBehaviour.print("Enemy Hit!");
			// Destroy is deferred to the end of the frame, so the Enemy lookup, the loss of
			// hitpoints (50 by default) and the blood spawn that follow still run.
			UnityEngine.Object.Destroy(base.gameObject);
			Enemy enemy = (Enemy)collider.GetComponent(typeof(Enemy));
			enemy.health -= hitpoints;
			UnityEngine.Object.Instantiate(Blood, transform.position, transform.rotation);
		}
		if (collider.transform.tag == "Wall")
		{
			UnityEngine.Object.Instantiate(Flash, transform.position, transform.rotation);
			UnityEngine.Object.Instantiate(Dust, transform.position, transform.rotation);
			UnityEngine.Object.Instantiate(bullethole, transform.position, transform.rotation);
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	public virtual IEnumerator bulletMovement()
	{
		transform.Translate(0f, 0f, 0.01f * speed);
		yield return new WaitForSeconds(0.01f);
	}

	public virtual IEnumerator Main()
	{
		yield return new WaitForSeconds(3f);
		// Once started, this coroutine removes the bullet 3 seconds later if it has hit nothing.
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
