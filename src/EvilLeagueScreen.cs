/*
 * Results screen of the office that counts up the points gained per rule type, then the total,
 * then shows the mansion quality gauge and its gold reward. Each row is a coroutine that waits on
 * real time. The coroutines all start together and are staggered through the shared m_fDelay
 * field, which the later steps read only after UpdateEviliumPointDisplay has set it.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using static RulesDataBase;

public class EvilLeagueScreen : EvilOffice
{
	public TextMeshProUGUI[] m_oPointText;
	public TextMeshProUGUI[] m_oPointLabelText;
	public TextMeshProUGUI m_oTotalPointText;
	public TextMeshProUGUI m_oTotalPointLabelText;
	public TextMeshProUGUI m_oMansionQualityPointLabelText;

	int m_iEviliumPointGainedRules;
	int m_iEviliumPointGainedMansion;

	public Gauge m_oGauge;
	public CraftListGUI m_oGold;

	float m_fDelay;

	public void OnOkCheckContract()
	{
		SetSequence(1);
	}

	public void OnTakePointPaper()
	{
		SetSequence(2);
		EviliumPointScreen();
	}

	public void EviliumPointScreen()
	{
		UpdateEviliumPointDisplay();
		// The per-rule counts are read into their coroutines before this conversion runs.
		m_iEviliumPointGainedRules = Singleton<RulesManager>.m_sInstance.ConvertNbRulesDoneToEviliumPoint();
		Singleton<MansionQualityManager>.m_sInstance.ConvertMansionToMoneyAndRefreshLevel();
		StartCoroutine(DisplayNumber(m_fDelay, 3, ScriptLocalization.EVIL_POINT_TOTAL, string.Empty, m_iEviliumPointGainedRules, m_oTotalPointLabelText, m_oTotalPointText));
		StartCoroutine(UpdateMansionQualityDisplay());
	}

	void UpdateEviliumPointDisplay()
	{
		// Rule row i appears at 0.5 + i seconds. With three rule types, the total follows at 3.5
		// seconds and the mansion quality, after its own increment, at 4.5 seconds.
		m_fDelay = 0.5f;
		for (int i = 0; i < (int)RulesType.NB_RULES; i++)
		{
			StartCoroutine(DisplayNumber(m_fDelay, 2, ScriptLocalization.GeTerm(Instance.Rows[(RulesType)i]._Localize) + ":", " X " + Instance.Rows[(RulesType)i]._EvilPoint, Singleton<RulesManager>.m_sInstance.m_oNbRulesDone[(RulesType)i], m_oPointLabelText[i], m_oPointText[i]));
			m_fDelay++;
		}
	}

	IEnumerator UpdateMansionQualityDisplay()
	{
		m_oMansionQualityPointLabelText.gameObject.SetActive(false);

		m_oGold.gameObject.SetActive(false);

		m_oGauge.SetInitValue(0, Singleton<MansionQualityManager>.m_sInstance.GetQualityMaxIncurrentLevel());
		// This increment runs synchronously inside StartCoroutine, before the first yield.
		m_fDelay++;

		yield return MonoExt.WaitTimeScaleIndependant(this, m_fDelay);

		m_oMansionQualityPointLabelText.gameObject.SetActive(true);
		m_oMansionQualityPointLabelText.text = ScriptLocalization.MANSION_QUALITY + " " + Singleton<MansionQualityManager>.m_sInstance.GetCurrentDisplayLevel();

		m_oGauge.SetValue(Singleton<MansionQualityManager>.m_sInstance.GetQualityIncurrentLevel());

		// The gold appears one second after the gauge value is set.
		yield return MonoExt.WaitTimeScaleIndependant(this, 1);
		m_oGold.gameObject.SetActive(true);
		m_oGold.SetList(Singleton<MansionQualityManager>.m_sInstance.GetMoneyWinCurrenLevel(), false, CraftListGUI.DisplayType.HORIZONTAL_LEFT_TO_RIGHT_RESULT);
	}

	IEnumerator DisplayNumber(float fDelay, float fDuration, string oLabelTextID, string sSufix, int iNumber, TextMeshProUGUI oLabelText, TextMeshProUGUI oNumber)
	{
		oLabelText.gameObject.SetActive(false);
		oNumber.gameObject.SetActive(false);

		yield return StartCoroutine(MonoExt.WaitTimeScaleIndependant(this,fDelay));

		oLabelText.gameObject.SetActive(true);
		oNumber.gameObject.SetActive(true);

		oLabelText.text = oLabelTextID;
		oNumber.text = ("0") + sSufix;

		float fNbNumberPersecond = iNumber / fDuration;
		float fTime = Time.realtimeSinceStartup;
		// Counts up against real time, so the time scale does not slow it. A count of 10 over 2
		// seconds shows 2 after 0.5 seconds, truncated from 2.5.
		while (Time.realtimeSinceStartup < fTime + fDuration)
		{
			oNumber.text = (int)(iNumber * (Time.realtimeSinceStartup - fTime) / fDuration) + sSufix;
			
			yield return null;
		}
		// Sets the exact value, because the loop may end below it.
		oNumber.text = iNumber + sSufix;
	}
}
