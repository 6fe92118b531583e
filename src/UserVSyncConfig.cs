/*
 * Loads the saved config on Awake and maps its VSync switch onto vSyncCount: 1 syncs each frame, 0
 * turns sync off.
 */
using UnityEngine;

public class UserVSyncConfig : MonoBehaviour
{
  public static UserVSyncConfig m_sUserVSyncConfig;


  void Awake()
  {
    m_sUserVSyncConfig = this;
    Managers.m_oConfigManager.loadConfig();
    RefreshVsycn();
  }

  void OnDestroy()
  {
    m_sUserVSyncConfig = null;
  }

  public void RefreshVsycn ()
  {
    if ( Managers.m_oConfigManager.m_vVSync ) { QualitySettings.vSyncCount = 1; }
    else { QualitySettings.vSyncCount = 0; }
  }
}
