// Stand-in of 2D Toolkit's tk2dStaticSpriteBatcher: the sprites under it would be merged into one mesh; nothing is drawn here.
using UnityEngine;

public class tk2dStaticSpriteBatcher : MonoBehaviour
{
	// Nothing is drawn, so there is no mesh to merge the sprites into.
	public void CommitRuntime()
	{
	}
}
