// Stand-ins for NGUI's label (UILabel) and Unity's mesh-combining script (CombineChildren). Neither
// draws anything: there is no renderer here.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

public class CombineChildren : MonoBehaviour
{
	/// <summary>
	/// Joining the children's meshes only saves draw calls, so there is nothing to do without a renderer.
	/// </summary>
	public void Combine()
	{
	}
}
