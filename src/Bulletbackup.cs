/*
 * Bullet variant that flashes and ejects a shell on spawn, moves forward each frame, damages an
 * Enemy on a hit and spawns blood, and on a wall spawns only dust; its Main does nothing.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
[AddComponentMenu("Util/Bullet")]
public class Bulletbackup : MonoBehaviour
{
	public int hitpoints;

	public float speed;

	public GameObject Blood;

	public GameObject Flash;

	public GameObject Dust;

	public Type Get;

	public GameObject Shell;

	public Bulletbackup()
	{
		hitpoints = 50;
		speed = 100f;
		Get = typeof(GameObject);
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
			UnityEngine.Object.Destroy(base.gameObject);
			// Blood is spawned after Destroy is requested; removal waits until the frame ends, so
			// the transform is still valid here.
			UnityEngine.Object.Instantiate(Blood, transform.position, transform.rotation);
			Enemy enemy = (Enemy)collider.GetComponent(typeof(Enemy));
			enemy.health -= hitpoints;
		}
		if (collider.transform.tag == "Wall")
		{
			// A wall collider without a GameManager component only produces a printed message; the
			// dust and destroy below run either way.
			if (collider.GetComponent(typeof(GameManager)))
			{
			}
			else
			{
				MonoBehaviour.print("Assign the 'Enemy'-Script to the NPC!!");
			}
			UnityEngine.Object.Instantiate(Dust, transform.position, transform.rotation);
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	public virtual IEnumerator bulletMovement()
	{
		transform.Translate(0f, 0f, 0.01f * speed);
		yield return new WaitForSeconds(0.01f);
	}

	public virtual void Main()
	{
	}
}
