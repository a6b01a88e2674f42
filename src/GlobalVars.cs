/*
 * Keeps game-wide state in static fields that the scene scripts read and write, and persists parts
 * of it with EasySave. The first Awake in a run fills defaults and loads the encrypted string
 * settings, the float settings and the best maze times. It then starts ads or removes the banner
 * according to Params3[1]. Save methods rewrite a whole file from the current statics, so callers
 * change the statics first, as InGameExit does.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// Add as a component to a GameObject in each level so that
// it can be started from any level
[Serializable]
public class GlobalVars : MonoBehaviour
{
	[NonSerialized]
	public static GlobalVars instance; // Singleton.  There can be only one.

	[NonSerialized]
	public static int MaxNbrOfLevel = 1;
	/// <summary>
	/// Sizes MazeTime, and CostBalls and EarnBalls hold as many entries, so sub-level numbers run 0
	/// to 7.
	/// </summary>
	[NonSerialized]
	public static int MaxNbrfSubLevel = 8;
	[NonSerialized]
	public static int EggsPrevLevelNeeded = 8;


	[NonSerialized]
	public static int NbrOfStaticObj = 40;

	[NonSerialized]
	public static string VersionNbr = "1.13";
	/// <summary>
	/// Compared by exact string in Main and InGameExit; any other value starts no billing.
	/// </summary>
	[NonSerialized]
	public static string Market = "GooglePlay"; // "GooglePlay" or "Amazon"

	[NonSerialized]
	public static int NbrOfFreeLevels = 1;

	[NonSerialized]
	public static float SolutionDuration = 45;
	[NonSerialized]
	public static float TimeBetweenSolutions = 90;

	[NonSerialized]
	public static string iPadURL = "http://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=567662520";
	[NonSerialized]
	public static string iPhoneURL = "http://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=567662520";
	[NonSerialized]
	public static string AndroidURL = "market://details?id=com.lanvator.dragoneggs";
	[NonSerialized]
	public static string SupportURL = "http://www.lanvator.example/?q=SupportForm";
	[NonSerialized]
	public static string URLiOSFullVersion = "http://itunes.apple.com/app/dragon-eggs-3d-maze/id551437449?mt=8&uo=4";
	[NonSerialized]
	public static string URLAndroidFullVersion = "market://details?id=com.lanvator.dragoneggs";
	[NonSerialized]
	public static bool IsDebug;
	[NonSerialized]
	public static bool JustLaunched = true;
	[NonSerialized]
	public static bool isOSInerstitial;
	[NonSerialized]
	public static bool NetworkProblem;

	[NonSerialized]
	public static int NbrOfIntertital;

	[NonSerialized]
	public static float MaxSize = 7;
	[NonSerialized]
	public static float UnitSize = 10;

	/// <summary>
	/// LoadParams forces any stored value other than 0 or 1 back to 1.
	/// </summary>
	[NonSerialized]
	public static float SoundLevel = 1; // 0 or 1
	[NonSerialized]
	public static float MusicLevel = 1; // 0 or 1
	[NonSerialized]
	public static bool IsTabRevert = true;

	[NonSerialized]
	public static Dictionary<string, string> APP_IDS = new Dictionary<string, string>();
	[NonSerialized]
	public static RevMob revmob;
	[NonSerialized]
	public static RevMobBanner BannerRevMob;

	private string _ParamsFileName = "Params";
	private string _MazeTimeFileName = "MazeTime";
	/// <summary>
	/// This file holds the Maze grid used by SaveMaze and LoadMaze.
	/// </summary>
	private string _MazeFileName = "Params2";
	private string _ParamsFileName3 = "Params3";

	[NonSerialized]
	public static int[,] Maze;
	[NonSerialized]
	public static string CurrentLevelName = "Scene2";
	/// <summary>
	/// InGameBtnMap flips this between 0 (first-person) and 1 (map).
	/// </summary>
	[NonSerialized]
	public static int ActiveView;
	/// <summary>
	/// Slot 0 holds a version, slot 1 the ads flag ("1" starts ads) and slot 4 the points as a
	/// decimal string.
	/// </summary>
	[NonSerialized]
	public static string[] Params3 = new string[10];
	[NonSerialized]
	public static int NbrOfLoadParams3;

	[NonSerialized]
	public static bool IsRateMeNoThanks;
	[NonSerialized]
	public static bool IsRateMeLove;
	[NonSerialized]
	public static bool IsRateMeFeedback;
	[NonSerialized]
	public static bool IsRateMeNeeded;

	[NonSerialized]
	public static bool IsSolutionPlaying;
	[NonSerialized]
	public static bool ShowInvalidLicense;
	[NonSerialized]
	public static int CurrentLevel;
	/// <summary>
	/// Indexes MazeTime and EarnBalls when the exit is reached.
	/// </summary>
	[NonSerialized]
	public static int CurrentSubLevelNbr;
	[NonSerialized]
	public static float CurrentMazeTime;
	[NonSerialized]
	public static GameStatus CurrentStatus;
	[NonSerialized]
	public static bool CanUseSol;

	/// <summary>
	/// Six entries: sound, music, tab revert, then the three rate-me flags, each stored as 0 or 1.
	/// </summary>
	[NonSerialized]
	public static float[] Params;
	/// <summary>
	/// Best time in seconds per sub-level; 0 means not finished yet.
	/// </summary>
	[NonSerialized]
	public static float[] MazeTime;
	[NonSerialized]
	public static int TotalBalls;
	[NonSerialized]
	public static int[] CostBalls;
	[NonSerialized]
	public static int[] EarnBalls;
	[NonSerialized]
	public static int MenuToShow;

	/// <summary>
	/// While true, both purchase methods return at once without a new request.
	/// </summary>
	[NonSerialized]
	public static bool PurchaseInProgress;
	[NonSerialized]
	public static string[] productIdentifiers;
	[NonSerialized]
	public static bool okToPurchase;

	public virtual void OnApplicationQuit()
	{
		instance = null;
	}

	public virtual void Awake()
	{
		DontDestroyOnLoad(transform.gameObject);
		// JustLaunched is static, so full setup runs once per run; Awakes after it only refresh
		// the AdMob ad.
		if (!JustLaunched)
			AdMobAndroid.refreshAd();
		else
		{
			int i = 0;
			// InitParams3 must come first: it fills all ten slots, so the slots LoadParams3
			// doesn't write hold filler rather than null.
			InitParams3();
			LoadParams3();
			CostBalls = new int[] {0, 0, 2500, 5000, 9000, 15000, 24000, 40000};
			EarnBalls = new int[] {500, 700, 1000, 1400, 2000, 3000, 4000, 5000};
			// Defaults turn sound, music and tab revert on and the rate-me flags off; LoadParams
			// writes them only when no settings file exists.
			Params = new float[6];
			i = 0;
			while (i < 3)
			{
				Params[i] = 1;
				i++;
			}
			Params[3] = 0;
			LoadParams();
			// Zero times are the defaults written when no time file exists yet.
			MazeTime = new float[MaxNbrfSubLevel];
			i = 0;
			while (i < 7)
			{
				MazeTime[i] = 0;
				i++;
			}
			LoadMazeTime();
			
			// Ads start only when slot 1 is "1"; otherwise revmob stays null, which
			// FinalScoreClick checks.
			if (Params3[1] == "1")
			{
				APP_IDS["Android"] = "YOUR_REVMOB_APP_ID";
				APP_IDS["IOS"] = string.Empty;
				revmob = RevMob.Start(APP_IDS, "GameObject");
				AdMobAndroid.init("YOUR_ADMOB_PUBLISHER_ID");
				AdMobAndroid.createBanner(AdMobAndroidAd.SmartBanner, AdMobAdPlacement.BottomCenter);
			}
			else
				AdMobAndroid.destroyBanner();
			
			
			JustLaunched = false;
		}
	}
	public virtual void OnStart()
	{
	}

	/// <summary>
	/// Writes the in-memory defaults when the file is missing, so the load always finds a file; the
	/// file needs at least three entries, and shorter files leave the rate-me flags false.
	/// </summary>
	public virtual void LoadParams()
	{
		if (!EasySave.fileExists(_ParamsFileName))
			EasySave.save(Params, _ParamsFileName);
		Params = EasySave.loadFloatArray(_ParamsFileName);
		SoundLevel = Params[0];
		if (SoundLevel != 0 && SoundLevel != 1)
			SoundLevel = 1;
		MusicLevel = Params[1];
		if (MusicLevel != 0 && MusicLevel != 1)
			MusicLevel = 1;
		IsTabRevert = 1 == Params[2];
		if (Params.Length >= 4)
			IsRateMeNoThanks = 1 == Params[3];
		else
			IsRateMeNoThanks = false;
		if (Params.Length >= 5)
			IsRateMeLove = 1 == Params[4];
		else
			IsRateMeLove = false;
		if (Params.Length >= 6)
			IsRateMeFeedback = 1 == Params[5];
		else
			IsRateMeFeedback = false;
	}

	public virtual void SaveParams()
	{
		// Rebuilt at full length, so a short file loaded earlier is saved back with six entries.
		Params = new float[6];
		Params[0] = SoundLevel;
		Params[1] = MusicLevel;
		Params[2] = IsTabRevert ? 1 : 0;
		Params[3] = IsRateMeNoThanks ? 1 : 0;
		Params[4] = IsRateMeLove ? 1 : 0;
		Params[5] = IsRateMeFeedback ? 1 : 0;
		EasySave.save(Params, _ParamsFileName);
	}

	public virtual void InitParams3()
	{
		int i;
		Params3 = new string[10];
		i = 0;
		while (i < 10)
		{		
			// Slot 4 gets "RienDuTout4"; LoadParams3 resets slots 4 and 5 when they still hold
			// filler.
			Params3[i] = "RienDuTout" + i;
			i++;
		}
		Params3[0] = VersionNbr;
		Params3[1] = "1";
		Params3[2] = "1";
		Params3[3] = "0";
		Params3[4] = "0"; // cash
		Params3[5] = "11111111";
	}

	public virtual void LoadParams3()
	{
		// Encryption, keyed on the device identifier, is on only for this file and is switched off
		// at the end so the other EasySave files stay plain.
		EasySave.encryptionPassword = SystemInfo.deviceUniqueIdentifier;
		EasySave.encryptionOn = true;		
		if (!EasySave.fileExists(_ParamsFileName3))
		{
			// When neither file exists the version slot gets VersionNbr; when only the older
			// settings file exists it gets "1".
			if (!EasySave.fileExists(_ParamsFileName))
			{
				Params3[0] = VersionNbr;
				Params3[1] = "1";
				Params3[2] = "1";
				Params3[3] = "0";
				Params3[4] = "0"; // cash
				Params3[5] = "11111111";
				SaveParams3();
			}
			else
			{ // Have to convert
				Params3[0] = "1";
				Params3[1] = "1";
				Params3[2] = "1";
				Params3[3] = "0";
				Params3[4] = "0";
				Params3[5] = "11111111";
				SaveParams3();
			}
		}
		else
		{
			Params3 = EasySave.loadStringArray(_ParamsFileName3);
			// Slot 3 is never kept from the file.
			Params3[3] = "0";
			if (Params3[4] == "RienDuTout4")			
				Params3[4] = "0";
			if (Params3[5] == "RienDuTout5")
				Params3[5] = "11111111";
		}
		EasySave.encryptionOn = false;
		NbrOfLoadParams3 = NbrOfLoadParams3 + 1;
	}

	public virtual void SaveParams3()
	{
		EasySave.encryptionPassword = SystemInfo.deviceUniqueIdentifier;
		EasySave.encryptionOn = true;
		EasySave.save(Params3, _ParamsFileName3);
		EasySave.encryptionOn = false;
	}

	public virtual void LoadMazeTime()
	{
		if (!EasySave.fileExists(_MazeTimeFileName))
			EasySave.save(MazeTime, _MazeTimeFileName);
		MazeTime = EasySave.loadFloatArray(_MazeTimeFileName);
	}

	public virtual void SaveMazeTime()
	{
		EasySave.save(MazeTime, _MazeTimeFileName);
	}

	public virtual void SaveMaze()
	{
		EasySave.save(Maze, _MazeFileName);
	}

	/// <summary>
	/// Returns 1 after loading Maze when its file exists, otherwise 0 with Maze left as it was.
	/// </summary>
	public virtual int LoadMaze()
	{
		int i;
		if (!EasySave.fileExists(_MazeFileName))
			i = 0;
		else
		{
			Maze = EasySave.loadIntArray2(_MazeFileName);
			i = 1;
		}
		return i;
	}

	public virtual void PuchaseGooglePlayUpgrade()
	{
		if (PurchaseInProgress)
			return;
		// Set before the request so a second click can't send another.
		PurchaseInProgress = true;
		IABAndroid.purchaseProduct(productIdentifiers[0]);
	}

	public virtual void PuchaseAmazonUpgrade()
	{
		if (PurchaseInProgress)
			return;
		PurchaseInProgress = true;
		// The Amazon request is sent only when okToPurchase is true.
		if (okToPurchase)
			AmazonIAP.initiatePurchaseRequest(productIdentifiers[0]);
	}

	public virtual void Main()
	{
		// Searches the loaded scenes for the component; nothing is created when none is found.
		instance = (GlobalVars)FindObjectOfType(typeof(GlobalVars)); 
		if (instance == null)
			Debug.Log("Could not locate a GameManager object. You have to have exactly one AManager in the scene.");

		productIdentifiers = new string[] {
			"com.lanvator.labyrinth3d.pro_upgrade"
		};
		// Google Play billing is set up and earlier purchases are restored; Amazon only asks for
		// item data.
		if (Market == "GooglePlay")
		{
			IABAndroid.init ("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
			IABAndroid.restoreTransactions();
		}
		if (Market == "Amazon")
			AmazonIAP.initiateItemDataRequest(productIdentifiers);
		
	}
}
