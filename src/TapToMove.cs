using System;
using UnityEngine;

/// <summary>
/// The first-person player's tap control; kInverse inverts the taps (the tap inversion setting).
/// </summary>
[Serializable]
public class TapToMove : MonoBehaviour
{
	public bool kInverse;
}
