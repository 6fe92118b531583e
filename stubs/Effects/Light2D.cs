// Stands in for the "2D Light" asset's Light2D component (global namespace). Rendering is out of
// scope: the light keeps its values and draws nothing.
using UnityEngine;

public class Light2D : MonoBehaviour
{
	[SerializeField]
	private Color lightColor = new Color(0.8f, 1f, 1f, 0f);
	[SerializeField]
	private float lightConeStart = 0f;

	public Color LightColor
	{
		get { return lightColor; }
		set { lightColor = value; }
	}

	/// <summary>Start angle of the light cone in degrees.</summary>
	public float LightConeStart
	{
		get { return lightConeStart; }
		set { lightConeStart = value; }
	}

	/// <summary>Rebuilds the light's mesh from its current values; there is no mesh to build here.</summary>
	public void Refresh()
	{
	}
}
