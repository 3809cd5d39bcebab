using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example's host afresh on the main menu, with no saved progress, and reads
/// what the scripts print.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter ();

	protected GameTest ()
	{
		Console.SetOut (output);
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		typeof (GameManager).GetField ("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, null);
		Host.Start ();
	}

	public void Dispose ()
	{
		Console.SetOut (console);
	}

	protected string Printed { get { return output.ToString (); } }

	protected static void Run (params string[] commands)
	{
		foreach (string command in commands)
			Host.Command (command);
	}

	/// <summary>
	/// Unlocks levels up to this one, then chooses it from the level select as a player does.
	/// </summary>
	protected static void Level (int level, params string[] commands)
	{
		PlayerPrefs.SetInt ("Level", level);
		Run ("click MainMenu playGame", "click Levels level " + level, "wait 0.2");
		Run (commands);
	}

	/// <summary>
	/// The object of that name in the scene, active or not.
	/// </summary>
	protected static GameObject Of (string name)
	{
		return Player.objects.Find (o => o.name == name);
	}

	protected static T Script<T> (string name)
	{
		return Of (name).GetComponent<T> ();
	}

	protected static bool Kinematic (string name)
	{
		return Script<Rigidbody> (name).isKinematic;
	}

	protected static bool Shown (string name)
	{
		return Script<MeshRenderer> (name).enabled;
	}

	protected static void Near (float x, float y, float z, Vector3 actual)
	{
		Assert.True (Vector3.Distance (new Vector3 (x, y, z), actual) < 0.01f, "expected (" + x + ", " + y + ", " + z + "), was " + actual);
	}

	protected static int Count (string text, string part)
	{
		return text.Split (part).Length - 1;
	}
}
