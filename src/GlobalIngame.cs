/*
 * Exposes scene-assigned UI objects, cameras and helper components through static fields so other
 * code can reach them without a scene reference. Awake copies each inspector field into its static
 * twin, and OnDestroy sets every static back to null.
 */
using UnityEngine;

public class GlobalIngame : MonoBehaviour
{
	private void Awake()
	{
		GlobalIngame.m_sPauseMenu = this.m_oPauseMenu;
		GlobalIngame.m_sScoreScreen = this.m_oScoreScreen;
		GlobalIngame.m_sTextBox = this.m_oTextBox;
		GlobalIngame.m_sConfirmBox = this.m_oConfirmBox;
		GlobalIngame.m_sCountDown = this.m_oCountDown;
		GlobalIngame.m_sFollowCamera = this.m_oFollowCamera;
		GlobalIngame.m_sCameraGUI = this.m_oCameraGUI;
		GlobalIngame.m_sMainMenu = this.m_oMainMenu;
		GlobalIngame.m_sAutoSave = this.m_oAutoSave;
		GlobalIngame.m_sDemoShortcut = this.m_oDemoShortcut;
		GlobalIngame.m_sCheatcode = this.m_oCheatcode;
	}

	/// <summary>
	/// Clearing the statics stops later code from holding Unity objects destroyed with this one.
	/// With more than one instance, the last Awake decides the values, and any OnDestroy clears
	/// them all.
	/// </summary>
	private void OnDestroy()
	{
		GlobalIngame.m_sPauseMenu = null;
		GlobalIngame.m_sScoreScreen = null;
		GlobalIngame.m_sTextBox = null;
		GlobalIngame.m_sConfirmBox = null;
		GlobalIngame.m_sCountDown = null;
		GlobalIngame.m_sFollowCamera = null;
		GlobalIngame.m_sCameraGUI = null;
		GlobalIngame.m_sMainMenu = null;
		GlobalIngame.m_sAutoSave = null;
		GlobalIngame.m_sDemoShortcut = null;
		GlobalIngame.m_sCheatcode = null;
	}

	public GameObject m_oPauseMenu;

	public GameObject m_oScoreScreen;

	public GameObject m_oTextBox;

	public GameObject m_oConfirmBox;

	public GameObject m_oCountDown;

	public Camera m_oFollowCamera;

	public Camera m_oCameraGUI;

	public InGamePanel m_oMainMenu;

	public AutoSave m_oAutoSave;

	public DemoShortcut m_oDemoShortcut;

	public CheatCode m_oCheatcode;

	public static GameObject m_sPauseMenu;

	public static GameObject m_sScoreScreen;

	public static GameObject m_sTextBox;

	public static GameObject m_sConfirmBox;

	public static GameObject m_sCountDown;

	public static Camera m_sFollowCamera;

	public static Camera m_sCameraGUI;

	public static DemoShortcut m_sDemoShortcut;

	public static CheatCode m_sCheatcode;

	public static InGamePanel m_sMainMenu;

	public static AutoSave m_sAutoSave;
}
