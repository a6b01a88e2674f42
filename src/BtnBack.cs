using System;
using UnityEngine;

[Serializable]
public class BtnBack : MonoBehaviour
{
	public string LevelName;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// GetKeyDown fires once a press, not every frame the key is held.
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
		// An empty LevelName means this button closes the app, so billing is stopped before
		// quitting.
		if (LevelName == string.Empty)
		{
			IABAndroid.stopBillingService();

			Application.Quit();
		}
		else
			Application.LoadLevel(LevelName);
	}
}
