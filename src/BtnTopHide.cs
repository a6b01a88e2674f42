/*
 * A click hides the top panel and brings back its show button.
 */
using System;
using UnityEngine;

[Serializable]
public class BtnTopHide : MonoBehaviour
{
	public GameObject vTOPButton;
	public GameObject vTopPanel;

	public virtual void OnClick()
	{
		vTOPButton.SetActiveRecursively(true);
		vTopPanel.SetActiveRecursively(false);
	}
}
