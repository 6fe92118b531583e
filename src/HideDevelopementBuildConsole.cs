/*
 * Keeps the development build console cleared. A coroutine polls every frame and, while the
 * console is visible, clears it, waits a frame and clears it again.
 */
using System.Collections;
using UnityEngine;

public class HideDevelopementBuildConsole : MonoBehaviour
{
    private void Start()
    {
        StartCoroutine(ClearConsole());
    }

    IEnumerator ClearConsole()
    {
        while (true)
        {
            if (Debug.developerConsoleVisible)
            {
                Debug.ClearDeveloperConsole();
                // The second clear, one frame later, also removes entries logged during that
                // frame.
                yield return null;
                Debug.ClearDeveloperConsole();
            }
            else
            {
                yield return null;
            }
        }
    }
}
