/*
 * On entering the exit trigger, plays the sound, keeps the best time per sub-level, adds the
 * sub-level reward to the stored points and shows the time.
 */
using System;
using UnityEngine;

[Serializable]
public class InGameExit : MonoBehaviour
{
	public GameObject vFinalScore;
	public UILabel vFinalScoreLabel;
	private int hours;
	private int min;
	private int sec;
	private int fraction;
	private float timecount;
	private int postedTime;
	private UnityEngine.SocialPlatforms.ILeaderboard m_Leaderboard;
	private string m_LeaderBoardID;

	public virtual void OnTriggerEnter(Collider other)
	{
		audio.volume = GlobalVars.SoundLevel;
		audio.Play();
		GlobalVars.CurrentMazeTime = Time.timeSinceLevelLoad;
		// 0 means no time recorded yet, so the first finish always counts.
		if (GlobalVars.MazeTime[GlobalVars.CurrentSubLevelNbr] > GlobalVars.CurrentMazeTime || GlobalVars.MazeTime[GlobalVars.CurrentSubLevelNbr] == 0)
			GlobalVars.MazeTime[GlobalVars.CurrentSubLevelNbr] = GlobalVars.CurrentMazeTime;
		GlobalVars.instance.SaveMazeTime();
		timecount = GlobalVars.CurrentMazeTime;
		postedTime = (int)(timecount * 100);
		// E.g. 500 stored points plus EarnBalls[0] of 500 gives 1000.
		int leadboardPoints = int.Parse(GlobalVars.Params3[4]) + GlobalVars.EarnBalls[GlobalVars.CurrentSubLevelNbr];
		GlobalVars.Params3[4] = leadboardPoints.ToString();
		GlobalVars.instance.SaveParams3();

		if (GlobalVars.Market == "Amazon")
		{
		}
		vFinalScore.SetActiveRecursively(true);
		// E.g. 75.5 s shows as 00:01:15.50.
		hours = (int)(timecount / 3600);
		min = (int)(timecount / 60 % 60);
		sec = (int)(timecount % 60);
		fraction = (int)(timecount * 100) % 100;
		vFinalScoreLabel.text = string.Format("{0:00}:{1:00}:{2:00}.{3:00}", hours, min, sec, fraction);
	}
}
