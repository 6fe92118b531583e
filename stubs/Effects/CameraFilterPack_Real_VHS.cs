// Stands in for Camera Filter Pack's CameraFilterPack_Real_VHS camera effect (global namespace): keeps its values.
using UnityEngine;

public class CameraFilterPack_Real_VHS : MonoBehaviour
{
	public float TRACKING = 0.212f;
	public float MIX = 1f;
}
