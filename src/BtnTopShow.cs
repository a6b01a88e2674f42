/*
 * Hides the top panel at scene start; a click shows it and hides this button's own object.
 */
using System;
using UnityEngine;

[Serializable]
public class BtnTopShow : MonoBehaviour
{
	public GameObject vTopPanel;

	public virtual void Start()
	{
		vTopPanel.SetActiveRecursively(false);
	}

	public virtual void Update()
	{
	}

	public virtual void OnClick()
	{
		vTopPanel.SetActiveRecursively(true);
		transform.gameObject.SetActiveRecursively(false);
	}
}
