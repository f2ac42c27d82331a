/*
 * Enemy weapon whose Shoot, called from Enemy.Fire, spawns the EnemyBullet prefab at the weapon's
 * position and rotation.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Enemy/Weapon")]
public class EnemyShooting : MonoBehaviour
{
	public GameObject EnemyBullet;

	public EnemyShooting()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Shoot()
	{
		UnityEngine.Object.Instantiate(EnemyBullet, transform.position, transform.rotation);
	}

	public virtual void Main()
	{
	}
}
