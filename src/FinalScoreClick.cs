using System;
using UnityEngine;

[Serializable]
public class FinalScoreClick : MonoBehaviour
{
	public virtual void OnClick()
	{
		// Counts interstitials shown; the full-screen ad is requested before the menu loads.
		GlobalVars.NbrOfIntertital++;
		GlobalVars.revmob.ShowFullscreen();


		Application.LoadLevel("SceneMenu");
	}
}
