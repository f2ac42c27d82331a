/*
 * Plays small Scene levels frame by frame to test the player's bullets, the ammo pickup, the
 * finish and the effects that remove themselves. Prefab fields are blank copies from Scene.Add
 * that never leave play, so counts of Flash, Dust, Blood and the rest are running totals.
 */
using System;
using UnityEngine;
using Xunit;

public class BulletTests : Scene
{
	/// <summary>
	/// A player bullet at (0, 0, z) flying along z, one unit a frame.
	/// </summary>
	static GameObject Fire<T>(float z) where T : MonoBehaviour, new()
	{
		var bullet = Put(typeof(T).Name, "Untagged", 0, z);
		Add<T>(bullet);
		return bullet;
	}

	[Fact]
	public void EveryBulletTakesFiftyFromAnEnemyLeavesBloodAndGoes()
	{
		Put("Character", "Player", 0, -20);
		var enemy = Add<Enemy>(Put("Enemy", "Enemy", 0, 5));
		enemy.health = 1000;
		var bullets = new[] { Fire<Bullet>(0), Fire<Bullet2>(0), Fire<Bulletbackup>(0) };
		Run(0.2);
		// Three bullets at 50 each: 1000 - 150 = 850.
		Assert.Equal(850, enemy.health);
		Assert.Equal(3, Count("Blood"));
		Assert.All(bullets, bullet => Assert.False(bullet));
		Assert.DoesNotContain("Assign the 'Enemy'-Script", log.ToString());
	}

	[Fact]
	public void TheSecondBulletKillsAnEnemyAtFullHealth()
	{
		Put("Character", "Player", 0, -20);
		var enemy = Add<Enemy>(Put("Enemy", "Enemy", 0, 5));
		Fire<Bullet>(0);
		// A bullet moves one unit a frame and the colliders touch at one unit apart, so a bullet
		// five units off hits within the ten frames of Run(0.2).
		Run(0.2);
		Assert.True(enemy);
		Fire<Bullet>(0);
		Run(0.2);
		Assert.False(enemy);
		Assert.Equal(1, Count("Gibs"));
	}

	[Fact]
	public void AWallHitLeavesFlashAndDustAndBullet2AHoleButBulletbackupDustOnly()
	{
		Put("Wall", "Wall", 0, 5);
		Func<(int, int, int)> effects = () => (Count("Flash"), Count("Dust"), Count("bullethole"));
		// Each bullet also shows a Flash when it starts.
		var bullet = Fire<Bullet>(0);
		Run(0.2);
		Assert.False(bullet);
		Assert.Equal((2, 1, 0), effects());
		bullet = Fire<Bullet2>(0);
		Run(0.2);
		Assert.False(bullet);
		Assert.Equal((4, 2, 1), effects());
		bullet = Fire<Bulletbackup>(0);
		Run(0.2);
		Assert.False(bullet);
		// Bulletbackup adds only its start Flash and a Dust, taking (4, 2, 1) to (5, 3, 1).
		Assert.Equal((5, 3, 1), effects());
	}

	[Fact]
	public void ABulletThatHitsNothingGoesAfterThreeSeconds()
	{
		var bullet = Fire<Bullet>(0);
		// 150 frames, three seconds, leave it in play; it goes at the end of the next frame.
		Run(3);
		Assert.True(bullet);
		Host.Frame();
		Assert.False(bullet);
	}
}

public class PickupTests : Scene
{
	[Fact]
	public void ThePlayerTakesAnAmmopackForItsValueInAmmoWithAFlash()
	{
		new GameObject("GameManager").AddComponent<GameManager>();
		Put("Character", "Player", 0, 0);
		var pack = Add<Ammopack05>(Put("Ammopack05", "Untagged", 0, 0));
		// Below the cap of 5 on Ammo05.
		pack.value = 3;
		Host.Frame();
		Assert.Equal(3, Globals.Ammo05);
		Assert.Equal(1, Count("Got"));
		// With the first frame, 50 frames in all still show the 0.6-alpha flash; the 51st removes
		// the pack and the flash together.
		Run(0.98);
		Assert.Contains(Host.draws, draw => draw.color.a == 0.6f);
		Host.Frame();
		Assert.False(pack);
		Assert.DoesNotContain(Host.draws, draw => draw.color.a > 0);
	}

	[Fact]
	public void ThePlayerReachingTheFinishStopsTimeAndSoundAndShowsTheGoal()
	{
		var finish = Add<Finish>(Put("Finish", "Untagged", 0, 0));
		Host.Frame();
		Assert.Empty(Host.draws);
		// Put after a frame, so the next frame's Overlap finds the pair newly touching and sends
		// OnTriggerEnter.
		Put("Character", "Player", 0, 0);
		Host.Frame();
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Assert.Same(finish.goalTexture, Assert.Single(Host.draws).texture);
	}
}

public class EffectTests : Scene
{
	[Fact]
	public void FlashGetDustAndGibsRemoveThemselvesInTime()
	{
		// All four start together, so frame is one shared clock: each is checked at 3, 50, 200 and
		// 300 frames, then must be gone one frame later.
		var effects = new (Component effect, double seconds)[]
		{
			(Add<Flash>(new GameObject("Flash")), 0.05), (Add<Get>(new GameObject("Get")), 1),
			(Add<Dust>(new GameObject("Dust")), 4), (Add<Gibs>(new GameObject("Gibs")), 6),
		};
		int frame = 0;
		foreach (var (effect, seconds) in effects)
		{
			for (; frame < Math.Ceiling(seconds / Host.step - 1e-9); frame++)
				Host.Frame();
			Assert.True(effect);
			Host.Frame();
			frame++;
			Assert.False(effect);
		}
	}
}
