// Stands in for Holoville.HOTween (the tween engine). The game's tweens are its own SimpleTween;
// it only sets HOTween up (HotweenInit), so this keeps the settings it is given.
namespace Holoville.HOTween
{
	public static class HOTween
	{
		/// <summary>Draws tween paths as gizmos in the editor.</summary>
		public static bool showPathGizmos;

		public static bool isPermanentInstance;
		public static bool isEverythingSafeMode;

		/// <summary>permanentInstance keeps HOTween across scenes; everythingSafeMode guards every tween target.</summary>
		public static void Init(bool permanentInstance, bool everythingSafeMode)
		{
			isPermanentInstance = permanentInstance;
			isEverythingSafeMode = everythingSafeMode;
		}
	}
}
