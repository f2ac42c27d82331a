/*
 * Builds small levels in code with Scene's helpers, steps Host frames and checks enemy movement,
 * shots, deaths, projectile hits and the GameManager's keys, caps and restart. Scene's constructor
 * runs first and clears the engine and Globals, so each class's constructor only adds what all its
 * tests share. Run takes seconds and plays 0.02-second frames, so Run(0.1) is five frames.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : Scene
{
	public EnemyTests()
	{
		Put("Character", "Player", 0, 0);
	}

	/// <summary>
	/// An Enemy at (0, 0, z) facing the character at the origin.
	/// </summary>
	static Enemy Enemy(float z)
	{
		// A 180-degree turn about up points its forward axis back along z, towards the character
		// at the origin.
		var enemy = Add<Enemy>(Put("Enemy", "Enemy", 0, z, 180));
		enemy.AlienSprite = Sprite();
		// The weapon's EnemyBullet prefab is blank, so shots neither move nor leave play, and
		// Count("EnemyBullet") is the number fired.
		enemy.weapon = Weapon();
		return enemy;
	}

	static float Distance(Component enemy) => Vector3.Distance(enemy.transform.position, new Vector3());

	[Fact]
	public void WithinTenUnitsItClosesInSwapsItsTexturesAndFiresEveryRateoffireSeconds()
	{
		var enemy = Enemy(9.5f);
		enemy.Speed = 10;
		var sprite = enemy.AlienSprite.renderer.material;
		Host.Frame();
		Host.Frame();
		Assert.Same(enemy.Texture02, sprite.mainTexture);
		Run(0.1);
		Assert.Same(enemy.Texture01, sprite.mainTexture);
		// After 2 + 5 + 190 = 197 frames, about 3.94 s, it has moved about five units in and fired
		// once; the next five frames must hold the second shot.
		Run(3.8);
		Assert.InRange(Distance(enemy), 4.4f, 4.5f);
		Assert.Equal(1, Count("EnemyBullet"));
		Run(0.1);
		Assert.Equal(2, Count("EnemyBullet"));
	}

	[Fact]
	public void BeyondTenUnitsItWaits()
	{
		var enemy = Enemy(10.5f);
		enemy.Speed = 10;
		Run(1);
		Assert.Equal(10.5f, Distance(enemy));
		Assert.Equal(0, Count("EnemyBullet"));
	}

	[Fact]
	public void InNightmareModeItFiresFourTimesAsOften()
	{
		Globals.nightmare = true;
		// Six seconds between shots, four times as often, gives one shot every 1.5 s: Run(1.5) is
		// 75 frames and holds the first, and the next five frames the second.
		Enemy(5).rateoffire = 6;
		Run(1.5);
		Assert.Equal(1, Count("EnemyBullet"));
		Run(0.1);
		Assert.Equal(2, Count("EnemyBullet"));
	}

	[Fact]
	public void AtNoHealthItLeavesGibsSpawntypeAndItsDropAndGoes()
	{
		// With these seeds Random.Range(0, 3) gives 0 (nothing), 1 (Ammo) and 2 (Healthpack).
		var enemies = new[] { 1, 5, 0 }.Select(seed =>
		{
			UnityEngine.Random.seed = seed;
			var enemy = Enemy(20);
			Host.Frame();
			return enemy;
		}).ToArray();
		foreach (var enemy in enemies)
			enemy.health = 0;
		Host.Frame();
		Assert.All(enemies, enemy => Assert.False(enemy));
		// Each enemy leaves Gibs and a Spawntype, while its seed picks one drop among nothing,
		// Ammo and Healthpack.
		Assert.Equal((3, 3, 1, 1), (Count("Gibs"), Count("Spawntype"), Count("Ammo"), Count("Healthpack")));
		Assert.Contains("Dropped nothing", log.ToString());
	}

	[Fact]
	public void ARapidfireEnemyClosesInFromAfarFiresEveryFourSecondsAndDiesWithItsDrop()
	{
		UnityEngine.Random.seed = 5;
		var enemy = Add<Enemy_rapidfire>(Put("Enemy_rapidfire", "Enemy", 0, 20, 180));
		enemy.AlienSprite = Sprite();
		enemy.weapon = Weapon();
		enemy.Speed = 10;
		// 200 frames bring it from 20 units to about 4.45, with one shot fired.
		Run(4);
		Assert.InRange(Distance(enemy), 4.4f, 4.5f);
		Assert.Equal(1, Count("EnemyBullet"));
		Run(0.1);
		Assert.Equal(2, Count("EnemyBullet"));
		enemy.health = 0;
		Host.Frame();
		Assert.False(enemy);
		Assert.Equal((1, 1), (Count("Gibs"), Count("Ammo")));
	}
}

public class ProjectileTests : Scene
{
	public ProjectileTests()
	{
		new GameObject("GameManager").AddComponent<GameManager>();
	}

	/// <summary>
	/// An enemy projectile at (0, 0, z) flying back along z, towards the origin.
	/// </summary>
	static GameObject Shoot<T>(float z) where T : MonoBehaviour, new()
	{
		var shot = Put(typeof(T).Name, "Untagged", 0, z, 180);
		Add<T>(shot);
		return shot;
	}

	/// <summary>
	/// The order matters: the wall test's Dust totals follow it.
	/// </summary>
	static readonly Func<float, GameObject>[] shots = { Shoot<EnemyBullet>, Shoot<EnemyBulletMelee>, Shoot<EnemyBullet_Gun>, Shoot<EnemyMissile> };

	[Fact]
	public void EveryProjectileTakesThirtyFromThePlayerFlashesRedForAWhileAndLeavesDust()
	{
		Put("Character", "Player", 0, 0);
		int dust = 0;
		foreach (var shoot in shots)
		{
			Globals.playerHealth = 100;
			var shot = shoot(3);
			// Both colliders have radius 0.5, so the shot hits within one unit of the character;
			// up to 50 frames allow for each projectile's speed.
			for (int frame = 0; frame < 50 && Globals.playerHealth == 100; frame++)
				Host.Frame();
			Assert.Equal(70, Globals.playerHealth);
			Run(0.28);
			Assert.Contains(Host.draws, draw => draw.color.r == 0.5f && draw.color.a == 0.5f);
			Host.Frame();
			Assert.DoesNotContain(Host.draws, draw => draw.color.a > 0);
			Assert.False(shot);
			Assert.Equal(++dust, Count("Dust"));
		}
	}

	[Fact]
	public void AProjectileThatHitsAnythingElseGoesLeavingDustOnlyIfABulletOrMissile()
	{
		Put("Wall", "Wall", 0, 0);
		// Running totals over the shots array: only EnemyBullet, first, and EnemyMissile, last,
		// add a Dust.
		var dust = new[] { 1, 1, 1, 2 };
		for (int i = 0; i < shots.Length; i++)
		{
			var shot = shots[i](3);
			Run(1);
			Assert.False(shot);
			Assert.Equal(dust[i], Count("Dust"));
		}
		Assert.Equal(100, Globals.playerHealth);
	}
}

public class GameManagerTests : Scene
{
	readonly GameManager manager;

	public GameManagerTests()
	{
		manager = Add<GameManager>(new GameObject("GameManager"));
	}

	[Fact]
	public void AWeaponKeySelectsOnlyAnOwnedWeaponAndEscapeQuits()
	{
		for (int weapon = 1; weapon <= 4; weapon++)
		{
			// Keys 2 to 5 map to weapons 1 to 4, and the first press, before the weapon is owned,
			// must leave weapon 0.
			string key = (weapon + 1).ToString();
			Host.Frame(key);
			Assert.Equal(0, Globals.activeWeapon);
			typeof(Globals).GetField("hasWeapon0" + weapon).SetValue(null, true);
			Host.Frame(key);
			Assert.Equal(weapon, Globals.activeWeapon);
			Host.Frame("1");
			Assert.Equal(0, Globals.activeWeapon);
		}
		Assert.False(Host.quit);
		Host.Frame("escape");
		Assert.True(Host.quit);
	}

	[Fact]
	public void HealthAndAmmoAreHeldToTheirCaps()
	{
		Globals.playerHealth = 200;
		Globals.Ammo01 = 101;
		Globals.Ammo02 = 301;
		Globals.Ammo03 = 76;
		Globals.Ammo04 = 1000;
		Globals.Ammo05 = 6;
		Host.Frame();
		Assert.Equal(new[] { 150, 100, 300, 75, 999, 5 },
			new[] { Globals.playerHealth, Globals.Ammo01, Globals.Ammo02, Globals.Ammo03, Globals.Ammo04, Globals.Ammo05 });
	}

	[Fact]
	public void DeathFreezesTimeUnderTheDeadTextureUntilTheMouseRestartsTheLevel()
	{
		int built = 0;
		// The level holds its own manager, as the scene does.
		Host.levels[0] = () =>
		{
			built++;
			Add<GameManager>(new GameObject("GameManager"));
		};
		var other = new GameObject("Other");
		Host.Frame("mouse0");
		Assert.Equal(0, built);
		Globals.playerHealth = 0;
		Globals.Ammo01 = 10;
		Globals.hasWeapon01 = true;
		Globals.activeWeapon = 1;
		Host.Frame();
		Assert.True(Globals.dead);
		Assert.Equal(0, Time.timeScale);
		Assert.Same(manager.deadTexture, Assert.Single(Host.draws).texture);
		// LoadLevel is acted on at the end of this same frame, so the builder has run once when it
		// returns.
		Host.Frame("mouse0");
		Assert.Equal(1, built);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal((100, 0, false, 0), (Globals.playerHealth, Globals.Ammo01, Globals.hasWeapon01, Globals.activeWeapon));
		// A load removes every object not kept, so the manager surviving shows it was kept by
		// DontDestroyOnLoad.
		Assert.True(manager);
		Assert.False(other);
		// Only the kept manager stays, so a second death draws one dead texture, and a click restarts again.
		Host.Frame();
		Globals.playerHealth = 0;
		Host.Frame();
		Assert.Single(Host.draws);
		Host.Frame("mouse0");
		Assert.Equal(2, built);
	}
}
