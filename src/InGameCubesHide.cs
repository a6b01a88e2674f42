/*
 * Receives the became-invisible callback but takes no action.
 */
using System;
using UnityEngine;

[Serializable]
public class InGameCubesHide : MonoBehaviour
{
	public virtual void OnBecameInvisible()
	{
	}
}
