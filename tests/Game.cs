using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh engine, with the example's scenes registered.</summary>
public abstract class Game
{
	protected Game()
	{
		Engine.Reset();
		Scenes.Register();
	}

	protected static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	protected static void Hit(Component target, string name)
	{
		target.gameObject.SendMessage("OnCollisionEnter", new Collision(new GameObject(name)));
	}

	/// <summary>Loads a level and lets its scripts start.</summary>
	protected static void Load(int level)
	{
		Application.LoadLevel(level);
		Scenes.Frames(1);
	}

	/// <summary>Loads the run and starts it with Space.</summary>
	protected static GameObject Run()
	{
		Load(1);
		Scenes.Key(KeyCode.Space, 1);
		Scenes.Frames(1);
		return GameObject.Find("swat");
	}
}
