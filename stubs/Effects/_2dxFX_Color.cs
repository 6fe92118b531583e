// Stands in for 2DxFX's _2dxFX_Color sprite shader component (global namespace): keeps its values.
using UnityEngine;

public class _2dxFX_Color : MonoBehaviour
{
	public Color _Color = new Color(1f, 1f, 1f, 1f);
}
