// Stand-in of the engine's UnityEngine.Canvas: the root of a UI, with the camera it is drawn for (kept, drawn nowhere).
namespace UnityEngine
{
	[RequireComponent(typeof(RectTransform))]
	public sealed class Canvas : Behaviour
	{
		public Camera worldCamera { get; set; }
	}
}
