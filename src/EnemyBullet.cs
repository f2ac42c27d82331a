/*
 * Enemy projectile that moves 0.2 units per frame. On touching the Player it takes Hitpoints from
 * Globals.playerHealth, tints the screen red for duration seconds, then leaves dust and destroys
 * itself. Any other contact destroys it with dust, and after 6 seconds it expires the same way.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
[AddComponentMenu("Util/EnemyBullet")]
public class EnemyBullet : MonoBehaviour
{
	public Texture2D blankTexture;

	private float intensity;

	private float red;

	private float green;

	private float blue;

	private float duration;

	private GameObject Manager;

	public int Hitpoints;

	public GameObject Dust;

	public float speed;

	public EnemyBullet()
	{
		red = 0.5f;
		duration = 0.3f;
		Hitpoints = 30;
		speed = 20f;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		StartCoroutine(bulletMovement());
	}

	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		string contact = other.transform.tag;
		if (contact == "Player")
		{
			if (GameObject.Find("GameManager"))
			{
				Manager = GameObject.Find("GameManager");
			}
			else
			{
				MonoBehaviour.print("GameManager missing! ^^");
			}
			// The check only prints a message; damage is applied whether or not the GameManager
			// object or its component was found.
			if (!Manager || Manager.GetComponent(typeof(GameManager)))
			{
			}
			else
			{
				MonoBehaviour.print("Assign the 'GameManager'-Script to the GameManager!!");
			}
			MonoBehaviour.print("Ouch!");
			Globals.playerHealth -= Hitpoints;
			intensity = 0.5f;
			// While this coroutine waits 0.3 s, Update keeps moving the bullet and OnGUI draws the
			// overlay at alpha 0.5.
			yield return new WaitForSeconds(duration);
			intensity = 0f;
			UnityEngine.Object.Instantiate(Dust, transform.position, transform.rotation);
			UnityEngine.Object.Destroy(base.gameObject);
		}
		else
		{
			UnityEngine.Object.Destroy(base.gameObject);
			UnityEngine.Object.Instantiate(Dust, transform.position, transform.rotation);
		}
	}

	public virtual void OnGUI()
	{
		GUI.color = new Color(red, green, blue, intensity);
		// Drawn every frame; with intensity at 0 the overlay is fully transparent.
		GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), blankTexture);
	}

	public virtual IEnumerator bulletMovement()
	{
		transform.Translate(0f, 0f, 0.01f * speed);
		yield return new WaitForSeconds(0.05f);
	}

	public virtual IEnumerator Main()
	{
		yield return new WaitForSeconds(6f);
		UnityEngine.Object.Instantiate(Dust, transform.position, transform.rotation);
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
