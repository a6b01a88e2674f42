using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a first launch of the game, with an empty scene and a save folder of its own.
/// </summary>
public abstract class Fresh : IDisposable
{
	protected Fresh()
	{
		GameObject.scene.Clear();
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "maze-tests-" + Guid.NewGuid());
		Application.levelToLoad = null;
		Application.quitting = false;
		GlobalVars.JustLaunched = true;
		GlobalVars.Market = "GooglePlay";
		GlobalVars.Maze = null;
		GlobalVars.PurchaseInProgress = false;
		GlobalVars.IsSolutionPlaying = false;
		GlobalVars.CanUseSol = false;
	}

	public void Dispose()
	{
		if (Directory.Exists(Application.persistentDataPath))
			Directory.Delete(Application.persistentDataPath, true);
	}

	/// <summary>
	/// What the action printed: the plug-ins' logs.
	/// </summary>
	protected static string Log(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return log.ToString();
	}
}
