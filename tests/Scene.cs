using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's and Globals' state is static: each test clears it, and the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays a small level of the scripts on the engine stand-in.
/// </summary>
public abstract class Scene
{
	protected readonly StringWriter log = new StringWriter();

	protected Scene()
	{
		Host.Reset();
		foreach (var field in typeof(Globals).GetFields(BindingFlags.Public | BindingFlags.Static))
			field.SetValue(null, field.FieldType == typeof(int) ? 0 : (object)false);
		Globals.playerHealth = 100;
		Console.SetOut(log);
	}

	/// <summary>
	/// An object in play with a collider at (x, 0, z), facing along z, or turned by turn degrees.
	/// </summary>
	protected static GameObject Put(string name, string tag, float x, float z, float turn = 0)
	{
		var o = new GameObject(name) { tag = tag };
		o.transform.position = new Vector3(x, 0, z);
		o.transform.rotation = Quaternion.AngleAxis(turn, Vector3.up);
		o.AddComponent<Collider>();
		return o;
	}

	/// <summary>
	/// Adds the script, each of its GameObject and Texture2D fields given a blank prefab or texture named after the field.
	/// </summary>
	protected static T Add<T>(GameObject o) where T : MonoBehaviour, new()
	{
		var script = o.AddComponent<T>();
		foreach (var field in typeof(T).GetFields())
			if (field.FieldType == typeof(GameObject))
				field.SetValue(script, Host.Prefab(field.Name));
			else if (field.FieldType == typeof(Texture2D))
				field.SetValue(script, new Texture2D { name = field.Name });
		return script;
	}

	protected static GameObject Sprite()
	{
		var sprite = new GameObject("AlienSprite");
		sprite.AddComponent<Renderer>();
		return sprite;
	}

	/// <summary>
	/// A weapon that fires blank "EnemyBullet" prefabs.
	/// </summary>
	protected static GameObject Weapon()
	{
		var weapon = new GameObject("Weapon");
		Add<EnemyShooting>(weapon);
		return weapon;
	}

	protected static void Run(double seconds)
	{
		for (int frames = (int)Math.Ceiling(seconds / Host.step - 1e-9); frames > 0; frames--)
			Host.Frame();
	}

	/// <summary>
	/// How many copies of the prefab of that name are in play.
	/// </summary>
	protected static int Count(string prefab) => Host.objects.Count(o => o.name == prefab + "(Clone)");
}
