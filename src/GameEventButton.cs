/*
 * Stores the message box config that a button stands for. When given a positive time limit, it
 * counts that limit down each frame using scaled time. Once the time left falls below
 * m_fCountDownDurationIngameSecond, it shows the remaining whole seconds. When the count reaches
 * zero, the manager removes that message box.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class GameEventButton : MonoBehaviour
{
    [HideInInspector]
   public MessageBox.MessageBoxConfig m_oMessageBoxConfig;

   public TextMeshProUGUI m_oCountDown;
    public float m_fCountDownDurationIngameSecond = 100;

    public void SetMessage(MessageBox.MessageBoxConfig oMessageConfig, float fTimeLimit)
   {
      m_oMessageBoxConfig = oMessageConfig;
        m_oCountDown.gameObject.SetActive(false);
        if (fTimeLimit > 0)
        {
            StartCoroutine(TimeLimitEnd(fTimeLimit));
        }
   }

    IEnumerator TimeLimitEnd(float fTimeLimit)
    {
        while (fTimeLimit > 0)
        {
            float fOldTimeLimit = fTimeLimit;
            fTimeLimit -= Time.deltaTime;
            // The text is rewritten only when the whole-second part changes. Starting from 100.2
            // with the default of 100, the first update shows 99 once the value drops below 100.
            if (fTimeLimit < m_fCountDownDurationIngameSecond && Mathf.Floor(fOldTimeLimit) != Mathf.Floor(fTimeLimit))
            {
                m_oCountDown.gameObject.SetActive(true);
                m_oCountDown.text = ((int)fTimeLimit).ToString();
            }
            yield return null;
        }

        EventMessageBoxManager.m_sInstance.RemoveMessageBox(m_oMessageBoxConfig);
    }
}
