using System;

/// <summary>
/// Where the player is: in the menus or playing a maze.
/// </summary>
[Serializable]
public enum GameStatus
{
	MainMenu,
	Playing
}
