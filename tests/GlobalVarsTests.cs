/*
 * Checks GlobalVars' start-up, saved settings, purchases and maze saving against a save folder of
 * its own and the plug-ins' logged calls. Launch plays the engine's part on one new object, Awake
 * and then Main; the tests read the files back with EasySave and capture the log with Log. Static
 * GlobalVars fields carry state from one Launch to the next within a test.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class GlobalVarsTests : Fresh
{
	/// <summary>
	/// A scene's GlobalVars as the engine starts it: Awake, then Main.
	/// </summary>
	private static GlobalVars Launch()
	{
		// The object is made outside any scene load, so Awake and Main are called by hand, in the
		// order Engine.Load sends them.
		GlobalVars globalVars = new GameObject("GlobalVars").AddComponent<GlobalVars>();
		globalVars.Awake();
		globalVars.Main();
		return globalVars;
	}

	[Fact]
	public void LaunchWritesDefaultsThenReadsBackWhatWasSaved()
	{
		string log = Log(() => Launch());
		Assert.Equal(new float[] { 1, 1, 1, 0, 0, 0 }, EasySave.loadFloatArray("Params"));
		Assert.Equal(new float[8], EasySave.loadFloatArray("MazeTime"));
		// The raw Params3 file must not contain that text, even though the value appears among
		// Params3 once it is loaded.
		Assert.DoesNotContain("11111111", Encoding.UTF8.GetString(File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "Params3"))));
		Assert.Contains("RevMob.Start", log);
		Assert.Contains("AdMobAndroid.createBanner", log);
		Assert.Contains("IABAndroid.restoreTransactions", log);
		Assert.Equal("GlobalVars", GlobalVars.instance.name);

		// With JustLaunched not reset, a second launch is expected to refresh the banner and not
		// start RevMob again.
		log = Log(() => Launch());
		Assert.Contains("AdMobAndroid.refreshAd", log);
		Assert.DoesNotContain("RevMob.Start", log);

		// Ten entries are saved; after a fresh launch, entries 3 to 5 are expected to read back
		// changed while entry 6 keeps "kept".
		GlobalVars.Params3 = new string[] { "1.13", "0", "1", "7", "RienDuTout4", "RienDuTout5", "kept", "", "", "" };
		GlobalVars.instance.SaveParams3();
		GlobalVars.MazeTime[2] = 42;
		GlobalVars.instance.SaveMazeTime();
		GlobalVars.JustLaunched = true;
		log = Log(() => Launch());
		Assert.Equal(new string[] { "1.13", "0", "1", "0", "0", "11111111", "kept" }, GlobalVars.Params3.Take(7));
		Assert.Equal(42, GlobalVars.MazeTime[2]);
		Assert.Contains("AdMobAndroid.destroyBanner", log);
	}

	[Fact]
	public void OldParamsFileIsConvertedAndReadWithItsFallbacks()
	{
		// A three-value Params file is expected to be rewritten, with the first value read back as
		// "1" and the missing flags read as false.
		EasySave.save(new float[] { 0.5f, 0, 1 }, "Params");
		GlobalVars.IsRateMeNoThanks = GlobalVars.IsRateMeLove = GlobalVars.IsRateMeFeedback = true;
		Launch();
		Assert.Equal("1", GlobalVars.Params3[0]);
		Assert.Equal(1, GlobalVars.SoundLevel);
		Assert.Equal(0, GlobalVars.MusicLevel);
		Assert.True(GlobalVars.IsTabRevert);
		Assert.False(GlobalVars.IsRateMeNoThanks || GlobalVars.IsRateMeLove || GlobalVars.IsRateMeFeedback);
	}

	[Fact]
	public void SettingsReadBackAsSaved()
	{
		GlobalVars globalVars = Launch();
		GlobalVars.SoundLevel = 0;
		GlobalVars.MusicLevel = 1;
		GlobalVars.IsTabRevert = false;
		GlobalVars.IsRateMeNoThanks = true;
		GlobalVars.IsRateMeLove = false;
		GlobalVars.IsRateMeFeedback = true;
		globalVars.SaveParams();
		GlobalVars.SoundLevel = 1;
		GlobalVars.MusicLevel = 0;
		GlobalVars.IsTabRevert = true;
		GlobalVars.IsRateMeNoThanks = false;
		GlobalVars.IsRateMeLove = true;
		GlobalVars.IsRateMeFeedback = false;
		globalVars.LoadParams();
		Assert.Equal(new object[] { 0f, 1f, false, true, false, true }, new object[] { GlobalVars.SoundLevel, GlobalVars.MusicLevel, GlobalVars.IsTabRevert, GlobalVars.IsRateMeNoThanks, GlobalVars.IsRateMeLove, GlobalVars.IsRateMeFeedback });
	}

	[Fact]
	public void UpgradeSendsOneRequestAtATimeAndStaysUnpaid()
	{
		GlobalVars globalVars = Launch();
		string log = Log(() =>
		{
			globalVars.PuchaseGooglePlayUpgrade();
			// The second call comes while the first request is unanswered and must send nothing,
			// hence exactly one match.
			globalVars.PuchaseGooglePlayUpgrade();
		});
		Assert.Single(Regex.Matches(log, "purchaseProduct com.lanvator.labyrinth3d.pro_upgrade: unpaid"));

		GlobalVars.Market = "Amazon";
		// The Google Play request is never answered, so the flag is cleared by hand before the
		// Amazon path runs.
		GlobalVars.PurchaseInProgress = false;
		log = Log(() =>
		{
			Launch();
			globalVars.PuchaseAmazonUpgrade();
		});
		Assert.Contains("AmazonIAP.initiateItemDataRequest", log);
		Assert.DoesNotContain("initiatePurchaseRequest", log);
	}

	[Fact]
	public void SavedMazeReadsBack()
	{
		GlobalVars globalVars = Launch();
		// LoadMaze gives 0 when nothing is saved and 1 after SaveMaze; a 2 by 3 maze shows that
		// non-square arrays also read back intact.
		Assert.Equal(0, globalVars.LoadMaze());
		int[,] maze = { { 9, 3, 11 }, { 12, 4, 6 } };
		GlobalVars.Maze = maze;
		globalVars.SaveMaze();
		GlobalVars.Maze = null;
		Assert.Equal(1, globalVars.LoadMaze());
		Assert.Equal(maze, GlobalVars.Maze);
	}
}
