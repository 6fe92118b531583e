/*
 * Quits the running application when its OnQuitClick handler is called.
 */
using UnityEngine;

public class QuitApplication : MonoBehaviour
{
	void OnQuitClick()
	{
		Application.Quit();
	}
}
