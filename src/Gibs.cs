/*
 * Main, run as a coroutine, keeps the object for six seconds, then destroys it.
 */
using UnityEngine;
using System.Collections;

public class Gibs : MonoBehaviour {

	public Texture2D blankTexture;

	// Use this for initialization
	public virtual IEnumerator Main () {
		yield return new WaitForSeconds(6);
		Destroy(this.gameObject);
	}
}
