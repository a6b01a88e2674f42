using System;
using UnityEngine;

[Serializable]
public class FinalScoreClick : MonoBehaviour
{
	public virtual void OnClick()
	{
		// Counts interstitials shown; the full-screen ad is requested before the menu loads. revmob
		// is only started while ads are on.
		if (GlobalVars.revmob != null)
		{
			GlobalVars.NbrOfIntertital++;
			GlobalVars.revmob.ShowFullscreen();
		}


		Application.LoadLevel("SceneMenu");
	}
}
