/*
 * Short-lived enemy attack that matches EnemyBullet on a Player hit: a 30-point loss of
 * Globals.playerHealth and a 0.3 s red screen tint. Any other contact destroys it without dust,
 * and its Main timeout is 3 seconds, also without dust.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
[AddComponentMenu("Util/EnemyBullet")]
public class EnemyBulletMelee : MonoBehaviour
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

	public EnemyBulletMelee()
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
			// Alpha 0.5 over red 0.5, green 0 and blue 0 gives OnGUI a half-transparent dark red
			// full-screen tint until intensity returns to 0.
			intensity = 0.5f;
			yield return new WaitForSeconds(duration);
			intensity = 0f;
			UnityEngine.Object.Instantiate(Dust, transform.position, transform.rotation);
			UnityEngine.Object.Destroy(base.gameObject);
		}
		else
		{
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
		// Each frame moves it 0.01 × 20 = 0.2 units; the 0.05 s wait only ends that frame's
		// coroutine.
		transform.Translate(0f, 0f, 0.01f * speed);
		yield return new WaitForSeconds(0.05f);
	}

	public virtual IEnumerator Main()
	{
		yield return new WaitForSeconds(3f);
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
