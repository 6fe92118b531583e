/*
 * Holds the scene's objectives and keeps their done state in PlayerData, and exposes itself as a
 * static instance. Before data is written it stores each objective's IsDone result. After data is
 * read it restores that result into m_bIsDoneSaved. Shortly after Start it hands every objective
 * to GameUserAlert for display.
 */
using UnityEngine;
using System.Collections;
using I2.Loc;

public class ObjectivesManager : MonoBehaviour
{
    public static ObjectivesManager m_sObjectivesManager;

    public Objective[] m_oObjectivesList;

    // Use this for initialization
    void Awake()
    {
        m_sObjectivesManager = this;
        PlayerData.m_oAfterGetData += OnLoad;
        PlayerData.m_oBeforeAddData += OnSave;
    }

    void OnDestroy()
    {
        m_sObjectivesManager = null;
        PlayerData.m_oAfterGetData -= OnLoad;
        PlayerData.m_oBeforeAddData -= OnSave;
    }

    void OnSave()
    {
        for(int i = 0 ; i<m_oObjectivesList.Length ; i++)
        {
            Objective oObjective = m_oObjectivesList[i];
            // The key is the localization term of the objective's title, so objectives that share
            // a title also share one saved value.
            PlayerData.m_sPlayerData.SetValue(ScriptLocalization.GeTerm(oObjective.m_eObjectiveTitle), oObjective.IsDone());
        }
    }

    void OnLoad()
    {
        for (int i = 0; i < m_oObjectivesList.Length; i++)
        {
            Objective oObjective = m_oObjectivesList[i];
            // Objectives that were never saved read back as not done.
            oObjective.m_bIsDoneSaved = PlayerData.m_sPlayerData.GetValue(ScriptLocalization.GeTerm(oObjective.m_eObjectiveTitle), false);
        }
    }

    void Start()
    {
        StartCoroutine(ActivateObjectivesAfterTutorialAndIntroScreen());
    }

    IEnumerator ActivateObjectivesAfterTutorialAndIntroScreen()
    {
        // The short wait postpones the objective alerts until after the first frame.
        yield return new WaitForSeconds(.1f);

        for (int i = 0; i < m_oObjectivesList.Length; i++)
        {
            Objective oObjective = m_oObjectivesList[i];
            GameUserAlert.m_sInstance.AlertObjectives(oObjective);
        }
    }
}
