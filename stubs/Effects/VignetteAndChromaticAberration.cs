// Stands in for Unity Standard Assets' VignetteAndChromaticAberration image effect; the game only
// switches it on and off (enabled).
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class VignetteAndChromaticAberration : MonoBehaviour
	{
	}
}
