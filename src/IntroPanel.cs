/*
 * Intro panel for new games. Once the map is loaded, it either shows part 1 with a localized
 * prompt as the name, or hides itself for a loaded game. Handlers then step the parts 1→2→3→4.
 * SetName keeps the displayed text, the input field and PlayerInfo.m_sPlayerName in step.
 */
using UnityEngine;

using TMPro;
using UnityEngine.UI;

public class IntroPanel : InGamePanel
{
    public TMP_InputField m_oInputField;
    public TextMeshProUGUI m_oNameText;
    public GameObject m_oIntorPart1;
    public GameObject m_oIntorPart2;
    public GameObject m_oIntorPart3;
    public GameObject m_oIntorPart4;    


    public LocalizeEnum m_eInputEnter;
    public LocalizeEnum m_eDefaultName;

    void Start()
    {       
    }

    public override void OnEnable()
    {
        base.OnEnable();

        if (MapManager.m_bIsMapLoaded)
        {
            Init();
        }
        else
        {
            // Waits for the map-loaded event. Init unsubscribes itself, so it runs once for each
            // enable.
            MapManager.m_sOnMapLoaded += Init;
        }
    }


    void Init()
    {       
        MapManager.m_sOnMapLoaded -= Init;

        if (MapManager.m_bNewGame)
        {
            Show();
            m_oIntorPart1.SetActive(true);
            m_oIntorPart2.SetActive(false);
            m_oIntorPart3.SetActive(false);
            m_oIntorPart4.SetActive(false);
            // SetName also writes the prompt into PlayerInfo. The next line replaces it with the
            // default name while the display still shows the prompt.
            SetName(ScriptLocalization.GeTerm(m_eInputEnter));
            PlayerInfo.m_sPlayerName = ScriptLocalization.GeTerm(m_eDefaultName);            
        }
        else
        {
            Hide();
        }
    }

    public void OnVillainNameChange()
    {
        // Reads back the displayed text, so the input field and the player name follow it.
        SetName(m_oNameText.text);
    }


    public void SetName(string sVillainName)
    {
        m_oNameText.text = sVillainName;
        m_oInputField.text = sVillainName;
        PlayerInfo.m_sPlayerName = sVillainName;
    }


    void OnOkName()
    {
        m_oIntorPart1.SetActive(false);
        m_oIntorPart2.SetActive(true);
    }

    void OnTakeParchemin()
    {
        m_oIntorPart2.SetActive(false);
        m_oIntorPart3.SetActive(true);
    }

    void OnOpenParchemin()
    {
        m_oIntorPart3.SetActive(false);
        m_oIntorPart4.SetActive(true);
    }
}
