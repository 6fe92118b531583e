/*
 * Back fades to MainMenuState through GlobalTools.SwitchStateWithFade; the level 1 and level 2
 * handlers map to zero-based IDs 0 and 1.
 */
using UnityEngine;

public class LevelSelectionMenu : MonoBehaviour
{
    private void OnBackPress()
    {
        StartCoroutine(GlobalTools.SwitchStateWithFade(typeof(MainMenuState)));
    }
    void OnLevel_1_Selected()
    {
        LoadLevel(0);
    }

    void OnLevel_2_Selected()
    {
        LoadLevel(1);
    }

    void LoadLevel(int iLevelID)
    {
    }
}
