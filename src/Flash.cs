/*
 * Main, run as a coroutine, destroys this object after 0.05 seconds.
 */
using UnityEngine;
using System.Collections;

public class Flash : MonoBehaviour {

	// Use this for initialization
	public virtual IEnumerator Main () {
		yield return new WaitForSeconds(0.05f);
		Destroy(this.gameObject);
	}
}
