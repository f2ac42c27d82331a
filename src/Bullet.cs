/*
 * Player bullet: on spawn it creates a muzzle flash and a shell, then moves forward along its
 * local z every frame. On a trigger hit it either damages an Enemy and leaves blood, or on a wall
 * leaves a flash and dust, and either hit destroys it.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
[AddComponentMenu("Util/Bullet")]
public class Bullet : MonoBehaviour
{
	public int hitpoints;

	public float speed;

	public GameObject Blood;

	public GameObject Flash;

	public GameObject bullethole;

	public GameObject Dust;

	public GameObject Shell;

	public Bullet()
	{
		hitpoints = 50;
		// Update starts a new movement coroutine every frame, so a speed of 100 means 0.01 × 100 =
		// 1 unit of travel per frame.
		speed = 100f;
	}

	public virtual void Start()
	{
		UnityEngine.Object.Instantiate(Flash, transform.position, transform.rotation);
		UnityEngine.Object.Instantiate(Shell, transform.position, transform.rotation);
	}

	public virtual void Update()
	{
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
			// Destroy takes effect after the current frame, so the lines below still read this
			// transform and apply the damage.
			UnityEngine.Object.Destroy(base.gameObject);
			Enemy enemy = (Enemy)collider.GetComponent(typeof(Enemy));
			enemy.health -= hitpoints;
			UnityEngine.Object.Instantiate(Blood, transform.position, transform.rotation);
		}
		if (collider.transform.tag == "Wall")
		{
			UnityEngine.Object.Instantiate(Flash, transform.position, transform.rotation);
			UnityEngine.Object.Instantiate(Dust, transform.position, transform.rotation);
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
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
