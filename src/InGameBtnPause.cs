/*
 * Escape or a click sets the menu status and loads the menu scene.
 */
using System;
using UnityEngine;

[Serializable]
public class InGameBtnPause : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
			LeaveLevel();
	}

	public virtual void OnClick()
	{
		LeaveLevel();
	}

	public virtual void LeaveLevel()
	{
		GlobalVars.CurrentStatus = GameStatus.MainMenu;
		Application.LoadLevel("SceneMenu");
	}
}
