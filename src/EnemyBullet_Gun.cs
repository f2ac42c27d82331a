/*
 * Enemy gun round that spawns a flash and a shell like the player's Bullet and moves 0.01 × 100 =
 * 1 unit per frame. On hitting the Player it lowers Globals.playerHealth and tints the screen like
 * EnemyBullet; any other contact destroys it without effects.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
[AddComponentMenu("Util/Bullet")]
public class EnemyBullet_Gun : MonoBehaviour
{
	public int hitpoints;

	public float speed;

	public Texture2D blankTexture;

	private float intensity;

	private float red;

	private float green;

	private float blue;

	private float duration;

	public GameObject Blood;

	public GameObject Flash;

	public GameObject Dust;

	public int Hitpoints;

	private GameObject Manager;

	public GameObject Shell;

	public EnemyBullet_Gun()
	{
		hitpoints = 50;
		speed = 100f;
		red = 0.5f;
		duration = 0.3f;
		// There are two damage fields: the player hit subtracts Hitpoints (30), not hitpoints
		// (50).
		Hitpoints = 30;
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
			// Manager is null here when no GameManager object exists; the negated test sends that
			// case to the empty branch instead of calling GetComponent on it.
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
			yield return new WaitForSeconds(duration);
			intensity = 0f;
			UnityEngine.Object.Instantiate(Dust, transform.position, transform.rotation);
			UnityEngine.Object.Destroy(base.gameObject);
		}
		else
		{
			// Non-player contact skips the dust and the tint; Destroy runs at the end of the
			// frame.
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	public virtual void OnGUI()
	{
		GUI.color = new Color(red, green, blue, intensity);
		GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), blankTexture);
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
