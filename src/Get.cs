/*
 * Main, run as a coroutine, removes this object after one second.
 */
using UnityEngine;
using System.Collections;

public class Get : MonoBehaviour {

	// Use this for initialization
	public virtual IEnumerator Main () {
		yield return new WaitForSeconds(1);
		Destroy(this.gameObject);
	}
}
