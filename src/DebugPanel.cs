/*
 * Debug panel that rebuilds its buttons on every Show. It refreshes the stop/start time label,
 * returns all pooled buttons, then lays out character spawn buttons for four ranges of
 * CharacterType values and one button for each game event flagged for the debug menu. Character
 * buttons go in rows from an anchor. The X/Y cursor is passed by ref, so it carries across ranges
 * and each range starts on a new row below the previous one. Event buttons use a fixed grid from a
 * second anchor. The time and message handlers act on the DayNight, UserAlertManager and
 * DynamicHelp singletons.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions;
using TMPro;

// Script for DebugPanel
public class DebugPanel : InGamePanel
{
    public Text m_oTimeStopped;

    public PoolManager m_oButtonPool;

    public GameObject m_oAnchorCharacterSpawnButton;
    public int m_iNbCharacterSpawnButtonInRow;

    public GameObject m_oAnchorEvent;
    /// <summary>
    /// Column count of the event grid: event i goes to column i % 5 and row i / 5.
    /// </summary>
    int I_NB_EVENT_BY_ROW = 5;

    public override void OnEnable()
    {
        base.OnEnable();

        Hide(); // Needed to erase reference to destoryied object the first time
    }

    public override void Show()
    {
        base.Show();

        RefreshButtonStopeTime();

        // Freeing the whole pool first stops repeated Show calls from piling up buttons, because
        // every button below is taken from it again.
        m_oButtonPool.FreeAll();
        BuildSpawnButton();
    }

    void BuildSpawnButton()
    {
        float fStartX = m_oAnchorCharacterSpawnButton.transform.position.x;
        float fStartY = m_oAnchorCharacterSpawnButton.transform.position.y;
        float fZ = m_oAnchorCharacterSpawnButton.transform.position.z;

        // Each range is half-open [start, end), so 1000..1015 yields 15 buttons, for types 1000 to
        // 1014.
        AddCharacterButton(ref fStartX, ref fStartY, fZ, 1000, 1015);
        AddCharacterButton(ref fStartX, ref fStartY, fZ, 3000, 3004);
        AddCharacterButton(ref fStartX, ref fStartY, fZ, 2000, 2016);
        AddCharacterButton(ref fStartX, ref fStartY, fZ, 0, 19);

        AddEventButton();
    }

    void AddCharacterButton(ref float fStartX, ref float fStartY, float fZ, int iStartTypeIndex, int iEndTypeIndex)
    {
        // Reset for each range, so a row count never carries over from the previous range.
        int iNbCharacterSpawnButtonInRowLocal = 0;

        // Rows wrap after m_iNbCharacterSpawnButtonInRow + 1 buttons, because the counter is
        // tested after the increment with '>' and is reset at each wrap.
        for (int iIndex = iStartTypeIndex; iIndex < iEndTypeIndex; iIndex++)
        {
            GameObject oButton = m_oButtonPool.GetFreeGameObject(0);
            ButtonSpawnCharacter oSpawnButton = oButton.GetComponent<ButtonSpawnCharacter>();
            oSpawnButton.SetCharaterType((CharacterType)iIndex);

            oButton.transform.position = new Vector3(fStartX, fStartY, fZ);
            ++iNbCharacterSpawnButtonInRowLocal;

            // The second test forces a wrap after the last button of a range, so the next
            // AddCharacterButton call starts at the anchor X, one row lower.
            if (iNbCharacterSpawnButtonInRowLocal > m_iNbCharacterSpawnButtonInRow || iIndex == iEndTypeIndex - 1)
            {
                fStartX = m_oAnchorCharacterSpawnButton.transform.position.x;
                fStartY -= oButton.GetComponent<RectTransform>().sizeDelta.y + 15;
                iNbCharacterSpawnButtonInRowLocal = 0;
            }
            else
            {
                // The horizontal step also uses the button's height plus 15, the same amount as
                // the vertical step.
                fStartX += oButton.GetComponent<RectTransform>().sizeDelta.y + 15;
            }
        }
    }

    void AddEventButton()
    {
        // Only events found under the GameEventManager instance are listed; the parameterless
        // GetComponentsInChildren skips inactive objects.
        GameEvent[] aGameEventArray = Singleton<GameEventManager>.m_sInstance.GetComponentsInChildren<GameEvent>();

        int iIndex = 0;
        foreach (GameEvent oGameEvent in aGameEventArray)
        {
            if (oGameEvent.m_bInDebugMenu)
            {
                GameObject oButton = m_oButtonPool.GetFreeGameObject(1);
                // The regex puts a space before each capital that is not at a word start, e.g.
                // "HunterAttack" becomes "Hunter Attack".
                oButton.GetComponentInChildren<TextMeshProUGUI>().text = Regex.Replace( oGameEvent.gameObject.name,@"\B[A-Z]"," $&");
                oButton.GetComponentInChildren<ButtonEventHappen>().m_oGameEvent = oGameEvent;

                // iIndex also counts events not shown, so those leave gaps; index 7 gives column
                // 2, row 1, an offset of (400, -30).
                oButton.transform.position = m_oAnchorEvent.transform.position + new Vector3((iIndex % I_NB_EVENT_BY_ROW) * 200, -30 * (iIndex / I_NB_EVENT_BY_ROW), 0);
            }

            ++iIndex;
        }
    }

    void OnClickResetTime()
    {
        DayNight.m_sDayNight.ResetTime();
    }

    void OnClickStopTime()
    {
        DayNight.m_sDayNight.SwitchStopTime();

        RefreshButtonStopeTime();
    }

    void RefreshButtonStopeTime()
    {
        // The label names the action the next click would take, not the current state.
        if (DayNight.m_sDayNight.IsTimeStopped() == true)
        {
            m_oTimeStopped.text = "Start Time";
        }
        else
        {
            m_oTimeStopped.text = "Stop Time";
        }
    }

    void ResetUserMessage()
    {
        UserAlertManager.m_sUserAlertManager.ResetMessage(true);
        DynamicHelp.m_sDynamicHelp.ResetHelp();
    }
}
