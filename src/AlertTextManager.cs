/*
 * Keeps the list of floating alert texts, oldest first, and spawns a pooled AlertTextGUI for each
 * new one. The list holds at most I_MAX_MESSAGE_SAVE entries and drops the oldest past that. Each
 * GUI asks GetPosInList for its stack position, with 0 being the newest. AddData and GetData save
 * and restore the list through JObject, and loading creates a GUI for each text with time left.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using AdvancedInspector;


public class AlertTextManager : Singleton<AlertTextManager>, ISaveLoad
{
	public enum AlertTextType
	{
		INFO,
		WARNING,
		ALERT
	}
	
	/// <summary>
	/// Per-text state read and changed by its AlertTextGUI; remaining time and offset are saved
	/// too, so a loaded text continues from where it was.
	/// </summary>
	public class AlertText : ISaveLoad
	{
		public string m_oMessageText;
		public float m_fDisplayDurationLeft;
		public float m_fDecal;

		public AlertTextType m_oAlertTextType;

		public virtual void AddData(JObject oData)
	    { 
			oData["AlertText"]=m_oMessageText;
			oData["fDisplayDurationLeft"]=m_fDisplayDurationLeft;
			oData["fDecal"]=m_fDecal;
			oData["AlertTextType"]=(int)m_oAlertTextType;
		}
		//==============================
		public virtual void GetData(JObject oData)
		{ 
			m_oMessageText = oData["AlertText"].ToObject<string>();
			m_fDisplayDurationLeft = oData["fDisplayDurationLeft"].ToObject<float>();
			m_fDecal = oData["fDecal"].ToObject<float>();
			m_oAlertTextType = (AlertTextType)oData["AlertTextType"].ToObject<int>();
		}
	}
	
	public const float F_TEXT_DISPLAY_DURATION=8;
	public const float F_TEXT_FADE_DURATION=1.0f;
	public const float F_DECAL_Y=18;
	
	public PoolManager m_oPoolManager;
	
	public GameObject m_oAnchor;
	
List <AlertText> m_oTextList=new List<AlertText>();


public int I_MAX_MESSAGE_SAVE=20;

void OnEnable()
{
}

[Inspect]
public void AddTestAlert()
{
AddAlertText("test3 très long parce que je dis n'importe quoi ici "+Random.value, AlertTextType.INFO);
}

public void AddAlertText(string sText, AlertTextType m_oAlertTextType)
{
	// Texts arriving while the anchor is inactive are dropped, not queued.
	if (m_oAnchor.activeInHierarchy)
	{
		AlertText oAlertText=new AlertText();
		oAlertText.m_oMessageText=sText;
		oAlertText.m_fDisplayDurationLeft=F_TEXT_DISPLAY_DURATION;
		// Starts one step above its slot so it slides down into place.
		oAlertText.m_fDecal=F_DECAL_Y;                     
		oAlertText.m_oAlertTextType = m_oAlertTextType;
		AlertTextGUI oAlertTextGUI=m_oPoolManager.GetFreeGameObject(0).GetComponent<AlertTextGUI>();
		oAlertTextGUI.transform.SetParent(m_oAnchor.transform);
		oAlertTextGUI.transform.localPosition=Vector3.zero;
		oAlertTextGUI.transform.localScale=Vector3.one;
		oAlertTextGUI.SetAlertText(oAlertText);
		
		m_oTextList.Add(oAlertText);
		if (m_oTextList.Count>I_MAX_MESSAGE_SAVE)
			m_oTextList.RemoveAt(0);
	}
}
//==============================
public int GetPosInList(AlertText oAlertText)
{
	// Searches from the newest end and returns 0 when the text is no longer in the list.
	for(int i=(m_oTextList.Count-1); i>=0; --i)
	{
		if (m_oTextList[i]==oAlertText)
			return(m_oTextList.Count-1-i);
	}
	return 0;
}
	
	
	//==============================
	//  	SAVING 	
	//==============================
	public virtual void AddData(JObject oData)
	{
		oData.AddListData( m_oTextList, "UserAlertMessageActive");		
	}
	//==============================
	public virtual void GetData(JObject oData)
	{
		// Cleared first so loaded entries replace the current list instead of adding to it.
		m_oTextList.Clear();
		oData.GetListData(ref m_oTextList, "UserAlertMessageActive", false);
		foreach(AlertText oAlertText in m_oTextList)
		{
			if (oAlertText.m_fDisplayDurationLeft>0)
			{
				AlertTextGUI oAlertTextGUI=m_oPoolManager.GetFreeGameObject(0).GetComponent<AlertTextGUI>();
				oAlertTextGUI.SetAlertText(oAlertText);
			}
		}
	}
	//==============================
}
