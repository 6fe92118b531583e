using UnityEngine;
using TMPro;
using System.Collections.Generic;

public class CreditRandom : MonoBehaviour {

    public TextAsset m_oCreditListAsset;

    public TextMeshProUGUI[] m_oText;

    void OnEnable()
    {
        for (int i = 0; i < m_oText.Length; i++)
        {
            m_oText[i].text = string.Empty;
        }
        // Splitting on '\n' keeps any '\r' and any trailing empty entry, and those are dealt out
        // too.
        string[] oCreditList = m_oCreditListAsset.text.Split(new char[] { '\n' });

        List<string> oCreditListOnly = new List<string>(oCreditList);

        int iCurrentText = 0;

        while ( oCreditListOnly.Count > 0)
        {
            // Each line is picked at random without replacement, so every line is shown exactly
            // once in a random order.
            int iCurrentCreadit = Random.Range(0, oCreditListOnly.Count);

            //we take a credit from asset to another text
            m_oText[iCurrentText].text += oCreditListOnly[iCurrentCreadit] + '\n';

            //we alternate text to have a roughtly equal size
            iCurrentText = (iCurrentText + 1) % m_oText.Length;

            //we remove the credit from asset list
            oCreditListOnly.RemoveAt(iCurrentCreadit);
        }
    }

	
}
