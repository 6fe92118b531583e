// Stands in for Holoville.HOTween (the tween engine). The game's tweens are its own SimpleTween;
// it only sets HOTween up (HotweenInit), which changes nothing here.
namespace Holoville.HOTween
{
	public static class HOTween
	{
		/// <summary>Draws tween paths as gizmos in the editor.</summary>
		public static bool showPathGizmos;

		public static void Init(bool permanentInstance, bool everythingSafeMode)
		{
		}
	}
}
