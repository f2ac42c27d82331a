/*
 * Enemy missile with EnemyBullet's behavior: 0.2 units of travel per frame. A Player hit costs 30
 * points of Globals.playerHealth, gives a 0.3 s red tint, then leaves dust and destroys the
 * missile. Any other hit, or 3 seconds passing, also leaves dust and destroys it.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
[AddComponentMenu("Util/EnemyBullet")]
public class EnemyMissile : MonoBehaviour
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

	public EnemyMissile()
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
			UnityEngine.Object.Destroy(base.gameObject);
			// Instantiate after Destroy still works because removal is deferred to the end of the
			// frame, so the dust appears where the missile was.
			UnityEngine.Object.Instantiate(Dust, transform.position, transform.rotation);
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
		// The 1 s wait does not slow the missile: Update starts a new copy of this coroutine every
		// frame, and each copy moves it before waiting.
		yield return new WaitForSeconds(1f);
	}

	public virtual IEnumerator Main()
	{
		yield return new WaitForSeconds(3f);
		UnityEngine.Object.Instantiate(Dust, transform.position, transform.rotation);
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
