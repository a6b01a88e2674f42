using System;

/// <summary>
/// No members; the type only serves as a component.
/// </summary>
[Serializable]
public class InGameFirstPerson : global::UnityEngine.MonoBehaviour
{
}
