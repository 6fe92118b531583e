using UnityEngine;

/// <summary>
/// Settings asset read when the game is built (an editor step). SwitchVersion sets
/// m_bCopyStaticWiki for the demo builds, which ship the static wiki beside the game, and clears
/// it for the others.
/// </summary>
public class CustomBuildConfig : ScriptableObject
{
	// ---------------------------------------------------------------------------------------------
	public bool m_bCopyStaticWiki = false;
}
