/*
 * Switches between the first-person view and the top-down map using inspector-set cameras and HUD
 * objects. Start picks first-person, and each click during play flips the shared ActiveView and
 * enables one camera, the matching buttons and fog.
 */
using System;
using UnityEngine;

[Serializable]
public class InGameBtnMap : MonoBehaviour
{
	public Camera firstCam;
	public Camera flyCam;
	public Camera topCam;
	public GameObject vBtnExit;
	public GameObject vBtnMap;
	public GameObject vBtnSol;
	public GameObject vTimeCounter;
	public GameObject vPanelMap;

	public virtual void Start()
	{
		// The copy of this button inside the map panel skips this reset, so it does not hide its
		// own parent.
		if (transform.parent.name != vPanelMap.name)
		{
			vPanelMap.SetActiveRecursively(false);
			firstCam.enabled = true;
			flyCam.enabled = false;
			topCam.enabled = false;
		}
	}

	public virtual void OnClick()
	{
		if (GlobalVars.CurrentStatus == GameStatus.Playing)
		{
			// Alternates: 0 becomes 1, and 1 becomes 0.
			GlobalVars.ActiveView = (GlobalVars.ActiveView + 1) % 2;
			if (GlobalVars.ActiveView == 0)
			{
				firstCam.enabled = true;
				vBtnExit.SetActiveRecursively(true);
				vTimeCounter.SetActiveRecursively(true);
				vBtnMap.SetActiveRecursively(true);
				if (GlobalVars.CanUseSol)
					// To avoid showing sol button when inactive
					vBtnSol.SetActiveRecursively(true);
				vPanelMap.SetActiveRecursively(false);
				flyCam.enabled = false;
				RenderSettings.fog = true;
				topCam.enabled = false;
			}
			else if (GlobalVars.ActiveView == 1)
			{
				firstCam.enabled = false;
				vBtnExit.SetActiveRecursively(false);
				vTimeCounter.SetActiveRecursively(false);
				vBtnSol.SetActiveRecursively(false);
				vPanelMap.SetActiveRecursively(true);
				flyCam.enabled = false;
				RenderSettings.fog = false;
				topCam.enabled = true;
				vBtnMap.SetActiveRecursively(false);
			}
			else if (GlobalVars.ActiveView == 2)
			{
				firstCam.enabled = false;
				flyCam.enabled = true;
				topCam.enabled = false;
			}
		}
	}
}
