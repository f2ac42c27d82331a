/*
 * Removes the dust effect's object 4 seconds after its Main coroutine starts.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Dust : MonoBehaviour
{
	public virtual IEnumerator Main()
	{
		yield return new WaitForSeconds(4f);
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
