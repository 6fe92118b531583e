/*
 * Runs a timed cooldown as a coroutine. The coroutine counts the remaining time down by frame
 * time, shows the remaining fraction on an in-game progression GUI, and fires the start and end
 * callbacks. The running flag and the remaining time are saved and loaded. AfterAllObjectOnMapLoad
 * resumes an interrupted cooldown, keeping the loaded remaining time and skipping the start
 * callback.
 */
using UnityEngine;
using System.Collections;
using Newtonsoft.Json.Linq;
using System.Text;

public class ObjectOnMapFuncCoolDown : ObjectOnMapFunc
{
    public float m_fDurationCoolDown = 140f;

    public ToolExt.SimpleCallBack m_oStartCoolDown;
    public ToolExt.SimpleCallBack m_oEndCoolDown;

    private float m_fCoolDown;
    public bool m_bCoolDown = false;

    private ProgressionGUI m_oTrapStartProgression;

    public override void OnEnable()
    {
        base.OnEnable();
        // Clearing the flag on enable lets the next StartCoolDown begin a fresh cooldown.
        m_bCoolDown = false;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        RemoveProgressionStartTrap();
    }

    public void StartCoolDown()
    {
        StartCoroutine(CoolDown(false));
    }

    IEnumerator CoolDown(bool bResume)
    {
        // A second StartCoolDown while one is running does nothing. A resume still runs because
        // the loaded flag is already true.
        if (!m_bCoolDown || bResume)
        {
            m_bCoolDown = true;
            if (!bResume)
            {
                // A fresh start uses the full duration, e.g. 140 seconds by default. A resume
                // keeps the remaining time that was loaded.
                m_fCoolDown = m_fDurationCoolDown;
                if (m_oStartCoolDown != null)
                {
                    m_oStartCoolDown();
                }
            }

            // The GUI is fetched only when none is held, so later cooldowns reuse the same one
            // until OnDisable hides it.
            if (GUIProvider.m_sGUIProvider != null && m_oTrapStartProgression == null)
            {
                m_oTrapStartProgression = GUIProvider.m_sGUIProvider.GetGUIIngame(GUIProvider.GUIType.TRAP_START).GetComponent<ProgressionGUI>();
                m_oTrapStartProgression.transform.position = GetObjectOnMapAttach().GetCenterWorldPos();
            }

            while (m_fCoolDown > 0)
            {
                m_fCoolDown -= Time.deltaTime;

                if (m_oTrapStartProgression != null)
                {
                    // The fraction falls from 1 toward 0. For example, 70 seconds left of 140
                    // shows 0.5.
                    m_oTrapStartProgression.SetProgression(m_fCoolDown / m_fDurationCoolDown);
                }
                yield return null;
            }

            // The last decrement can overshoot below zero, so the display is pinned to exactly 0
            // before the end callback.
            if (m_oTrapStartProgression != null)
            {
                m_oTrapStartProgression.SetProgression(0);
            }

            m_bCoolDown = false;
            if (m_oEndCoolDown != null)
            {
                m_oEndCoolDown();
            }
        }
    }

    void RemoveProgressionStartTrap()
    {
        if (m_oTrapStartProgression != null)
        {
            m_oTrapStartProgression.gameObject.SetActive(false);
            m_oTrapStartProgression = null;
        }
    }

    public override string GetExtraInfo()
    {
        StringBuilder oStringBuilder = new StringBuilder();
        oStringBuilder.Append(base.GetExtraInfo());
        oStringBuilder.AppendLine(ScriptLocalization.EXTRA_INFO_COOL_DOWN.Replace("[DURATION]", DayNight.IngameSecondToHour(m_fDurationCoolDown).ToString()));
        return oStringBuilder.ToString();
    }

    public override void AddData(JObject oData)
    {
        base.AddData(oData);
        oData["m_fCoolDown"] = JToken.FromObject(m_fCoolDown);
        oData["m_bCoolDown"] = JToken.FromObject(m_bCoolDown);
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);
        oData.GetDataVerif<float>("m_fCoolDown", ref m_fCoolDown);
        oData.GetDataVerif<bool>("m_bCoolDown", ref m_bCoolDown);
    }

    public override void AfterAllObjectOnMapLoad()
    {
        base.AfterAllObjectOnMapLoad();
        if (m_bCoolDown)
        {
            StartCoroutine(CoolDown(true));
        }
    }
}
