using System;
using UnityEngine;

/// <summary>
/// The game's shared state: the player's health, ammo and weapons, which the scripts read and set.
/// </summary>
[Serializable]
public class Globals : MonoBehaviour
{
	// RestartLevel sets it back to this value.
	public static int playerHealth = 100;

	public static int Ammo01;

	public static int Ammo02;

	public static int Ammo03;

	public static int Ammo04;

	public static int Ammo05;

	public static int activeWeapon;

	public static bool hasWeapon01;

	public static bool hasWeapon02;

	public static bool hasWeapon03;

	public static bool hasWeapon04;

	public static bool dead;

	/// <summary>
	/// In nightmare mode enemies fire four times as often.
	/// </summary>
	public static bool nightmare;
}
