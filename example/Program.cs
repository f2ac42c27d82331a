// The start: it plays the host's part. It builds level 0 in code, as the editor's scene would hold it, loads it
// and plays one second (50 frames) for each line typed, with the keys named on that line pressed in its first frame.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
	static void Main()
	{
		Host.levels[0] = Level;
		Level();
		for (int second = 1; !Host.quit && Console.ReadLine() is string line; second++)
		{
			Host.Frame(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
			for (int i = 1; i < 1 / Host.step && !Host.quit; i++)
				Host.Frame();
			var shown = Host.draws.Where(d => d.color.a > 0 && d.rect.width == Screen.width && d.rect.height == Screen.height);
			var enemies = new[] { "Enemy", "Enemy_rapidfire" }.Select(GameObject.Find).Where(o => o);
			Console.WriteLine("{0}s health {1} Ammo05 {2} weapon {3} dead {4} enemies at [{5}] screen [{6}]", second, Globals.playerHealth,
				Globals.Ammo05, Globals.activeWeapon, Globals.dead, string.Join(" ", enemies.Select(o => Vector3.Distance(o.transform.position, new Vector3()).ToString("0.0"))),
				string.Join(" ", shown.Select(d => d.texture.name)));
		}
	}

	static void Level()
	{
		new GameObject("GameManager").AddComponent<GameManager>().deadTexture = new Texture2D { name = "dead" };
		Put("Character", "Player", 0, 0, 1);
		Put("Wall", "Wall", 0, -6, 1);
		var hit = new Texture2D { name = "hit" };
		var dust = Host.Prefab("Dust");
		dust.AddComponent<Dust>();
		var flash = Host.Prefab("Flash");
		flash.AddComponent<Flash>();
		var gibs = Host.Prefab("Gibs");
		gibs.AddComponent<Gibs>();
		var got = Host.Prefab("Got");
		got.AddComponent<Get>();

		var bullet = Host.Prefab("EnemyBullet");
		bullet.AddComponent<Collider>().radius = 0.1f;
		var enemyBullet = bullet.AddComponent<EnemyBullet>();
		enemyBullet.blankTexture = hit;
		enemyBullet.Dust = dust;
		// The enemies are turned to face the character at the origin.
		var ai = Put("Enemy", "Enemy", 0, 8, 0.5f, 180).AddComponent<Enemy>();
		ai.Speed = 5;
		ai.AlienSprite = Sprite(ai.Texture01 = new Texture2D { name = "alien01" });
		ai.Texture02 = new Texture2D { name = "alien02" };
		ai.weapon = Weapon(bullet, 0, 3.5f, 180);
		ai.Gibs = gibs;
		ai.Spawntype = Host.Prefab("Spawntype");
		ai.Ammo = Host.Prefab("Ammo");
		ai.Healthpack = Host.Prefab("Healthpack");

		var round = Host.Prefab("EnemyBullet_Gun");
		round.AddComponent<Collider>().radius = 0.1f;
		var gun = round.AddComponent<EnemyBullet_Gun>();
		gun.blankTexture = hit;
		gun.Dust = dust;
		gun.Flash = flash;
		gun.Shell = Host.Prefab("Shell");
		gun.Blood = Host.Prefab("Blood");
		var rapid = Put("Enemy_rapidfire", "Enemy", 8, 0, 0.5f, -90).AddComponent<Enemy_rapidfire>();
		rapid.Speed = 5;
		rapid.AlienSprite = Sprite(rapid.Texture01 = ai.Texture01);
		rapid.Texture02 = ai.Texture02;
		rapid.weapon = Weapon(round, 3.5f, 0, -90);
		rapid.Gibs = gibs;
		rapid.Ammo = ai.Ammo;
		rapid.Healthpack = ai.Healthpack;

		// Beside the character's centre, so that the enemies' shots at the character pass it by.
		var pack = Put("Ammopack05", "Untagged", 0.8f, 0, 0.3f).AddComponent<Ammopack05>();
		pack.blankTexture = new Texture2D { name = "pickup" };
		pack.Got = got;
	}

	static GameObject Put(string name, string tag, float x, float z, float radius, float turn = 0)
	{
		var o = new GameObject(name) { tag = tag };
		o.transform.position = new Vector3(x, 0, z);
		o.transform.rotation = Quaternion.AngleAxis(turn, Vector3.up);
		o.AddComponent<Collider>().radius = radius;
		return o;
	}

	static GameObject Sprite(Texture2D shown)
	{
		var sprite = new GameObject("AlienSprite");
		sprite.AddComponent<Renderer>().material.mainTexture = shown;
		return sprite;
	}

	// The weapon stands ahead of its enemy's collider, between it and the character, so that its shots do not start inside it.
	static GameObject Weapon(GameObject projectile, float x, float z, float turn)
	{
		var weapon = new GameObject("Weapon");
		weapon.transform.position = new Vector3(x, 0, z);
		weapon.transform.rotation = Quaternion.AngleAxis(turn, Vector3.up);
		weapon.AddComponent<EnemyShooting>().EnemyBullet = projectile;
		return weapon;
	}
}
