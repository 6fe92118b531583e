/*
 * Saves the current map automatically at a configured real-time interval and keeps only a limited
 * number of recent auto-saves per map. OnEnable hides the optional indicator and, outside the
 * editor or when allowed there, starts an endless AutoSaving loop. Each cycle briefly shows the
 * indicator through DisplayAutoSave, writes a save named from player, auto-save label, map ID and
 * time, and then deletes the oldest matching files beyond the slot limit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System;
public class AutoSave : MonoBehaviour
{
    public GameObject m_oAutoSaveGui;

    public bool m_bAutoSaveInEditor;

    /// <summary>
    /// Seconds of real time the indicator stays visible, so a zero time scale does not freeze it.
    /// </summary>
    const float F_MIN_TIME_DISPLAY = 1.0f;
    void OnEnable()
    {
        if (m_oAutoSaveGui != null)
            m_oAutoSaveGui.SetActive(false);

        if (!Application.isEditor || m_bAutoSaveInEditor)
            StartCoroutine(AutoSaving());

    }
    IEnumerator AutoSaving()
    {
        while (true)
        {
            // The interval is read again on every pass, so a config change applies from the next
            // wait.
            yield return StartCoroutine(MonoExt.WaitTimeScaleIndependant(this, Managers.m_oConfigManager.m_fAutoSaveDeltaTimeSecond));

            // With zero or fewer slots, the loop keeps waiting but neither saves nor prunes.
            if (Managers.m_oConfigManager.m_iAutoSaveMaxSlots > 0)
            {
                // Not yielded, so the save below runs in the same frame while the indicator shows.
                StartCoroutine(DisplayAutoSave());
                string sFilePath = MapSaveLoad.AddVersionToFileName(PlayerInfo.m_sPlayerName + "_" + ScriptLocalization.AUTO_SAVE + "_" + GridMap.m_sGridMap.m_sMapUniqueID + "_" + DateTime.Now.ToString("d MM hh m s"));
                MapManager.m_sMapManager.m_oMapSaveLoad.Save(sFilePath);
                if (MapSaveLoad.IsSaveFileExist(sFilePath))
                {
                    DirectoryInfo oDir = new DirectoryInfo(MapSaveLoad.GetListFilePath());
                    FileInfo[] oLstFile = oDir.GetFiles("*.json");
                    // Sorted newest first, so the count passes the limit only on older files: with
                    // a limit of 3 and 5 matching files, the 4th and 5th are deleted.
                    Array.Sort(oLstFile, (FileInfo f1, FileInfo f2) => { return f2.LastWriteTime.CompareTo(f1.LastWriteTime); });
                    int iFileNumber = 0;
                    for (int i = 0; i < oLstFile.Length; i++)
                    {
                        FileInfo oFile = oLstFile[i];
                        string sFileName = Path.GetFileNameWithoutExtension(oFile.Name);
                        if (sFileName.Contains(ScriptLocalization.AUTO_SAVE) && sFileName.Contains(GridMap.m_sGridMap.m_sMapUniqueID))
                        {
                            iFileNumber++;
                            if (iFileNumber > Managers.m_oConfigManager.m_iAutoSaveMaxSlots)
                                oFile.Delete();
                        }
                    }
                }
            }
        }
    }
    IEnumerator DisplayAutoSave()
    {

        float fTime = Time.realtimeSinceStartup;

        if (m_oAutoSaveGui != null)
            m_oAutoSaveGui.SetActive(true);

        while (fTime + F_MIN_TIME_DISPLAY > Time.realtimeSinceStartup)
            yield return null;

        if (m_oAutoSaveGui != null)
            m_oAutoSaveGui.SetActive(false);

    }
}
