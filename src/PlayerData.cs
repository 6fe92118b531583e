/*
 * Holds player values under string keys in four typed dictionaries for int, float, bool and
 * string, through a single active instance. AddData writes each dictionary into its own JSON array
 * of Key/Value objects, and GetData rebuilds the dictionaries from those arrays. m_oBeforeAddData
 * runs before saving and m_oAfterGetData runs after loading. OnDestroy clears the instance, both
 * static callbacks and all stored values.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerData : MonoBehaviour
{
    public static PlayerData m_sPlayerData;

    /// <summary>
    /// Called at the end of GetData, after every dictionary has been refilled.
    /// </summary>
    public static ToolExt.SimpleCallBack m_oAfterGetData;
    /// <summary>
    /// Called at the start of AddData, so values set inside it are included in the save.
    /// </summary>
    public static ToolExt.SimpleCallBack m_oBeforeAddData;

    private Dictionary<string, int> m_oPlayerIntSave = new Dictionary<string, int>();
    private Dictionary<string, float> m_oPlayerfloatSave = new Dictionary<string, float>();
    private Dictionary<string, bool> m_oPlayerBoolSave = new Dictionary<string, bool>();
    private Dictionary<string, string> m_oPlayerStringSave = new Dictionary<string, string>();

    private void Awake()
    {
        m_sPlayerData = this;
    }

    private void OnDestroy()
    {
        m_sPlayerData = null;
        m_oAfterGetData = null;
        m_oBeforeAddData = null;
		m_oPlayerIntSave.Clear();
		m_oPlayerfloatSave.Clear();
		m_oPlayerBoolSave.Clear();
		m_oPlayerStringSave.Clear();
    }

    /// <summary>
    /// Inserts the value or overwrites it. Each type has its own dictionary, so the same key can
    /// hold an int and a bool at the same time.
    /// </summary>
    public void SetValue(string oKey, int iValue)
    {
        if (!m_oPlayerIntSave.ContainsKey(oKey))
        {
            m_oPlayerIntSave.Add(oKey, iValue);
        }
        else
        {
            m_oPlayerIntSave[oKey] = iValue;
        }
    }

    /// <summary>
    /// Returns the default without storing it, so the key stays absent.
    /// </summary>
    public int GetValue(string oKey, int iDefaultValue)
    {
        if (m_oPlayerIntSave.ContainsKey(oKey))
        {
            return m_oPlayerIntSave[oKey];
        }

        return iDefaultValue;
    }

    public void SetValue(string oKey, float fValue)
    {
        if (!m_oPlayerfloatSave.ContainsKey(oKey))
        {
            m_oPlayerfloatSave.Add(oKey, fValue);
        }
        else
        {
            m_oPlayerfloatSave[oKey] = fValue;
        }
    }

    public float GetValue(string oKey, float fDefaultValue)
    {
        if (m_oPlayerfloatSave.ContainsKey(oKey))
        {
            return m_oPlayerfloatSave[oKey];
        }

        return fDefaultValue;
    }

    public void SetValue(string oKey, bool bValue)
    {
        if (!m_oPlayerBoolSave.ContainsKey(oKey))
        {
            m_oPlayerBoolSave.Add(oKey, bValue);
        }
        else
        {
            m_oPlayerBoolSave[oKey] = bValue;
        }
    }

    public bool GetValue(string oKey, bool bDefaultValue)
    {
        if (m_oPlayerBoolSave.ContainsKey(oKey))
        {
            return m_oPlayerBoolSave[oKey];
        }

        return bDefaultValue;
    }

    public void SetValue(string oKey, string sValue)
    {
        if (!m_oPlayerStringSave.ContainsKey(oKey))
        {
            m_oPlayerStringSave.Add(oKey, sValue);
        }
        else
        {
            m_oPlayerStringSave[oKey] = sValue;
        }
    }

    public string GetValue(string oKey, string sDefaultValue)
    {
        if (m_oPlayerStringSave.ContainsKey(oKey))
        {
            return m_oPlayerStringSave[oKey];
        }

        return sDefaultValue;
    }

	public void AddData(JObject oData)
    {
        if (m_oBeforeAddData != null)
        {
            m_oBeforeAddData();
        }

        JArray oArray = new JArray();
        // JObject.Add throws when oData already has this key, so each save needs a fresh object or
        // one without these four names.
        oData.Add("PlayerIntSave", oArray);
        foreach (KeyValuePair<string, int> oPairKeyValue in m_oPlayerIntSave)
        {
            JObject oObject = new JObject();
            oObject["Key"] = oPairKeyValue.Key;
            oObject["Value"] = oPairKeyValue.Value;
            oArray.Add(oObject);
        }

        oArray = new JArray();
        oData.Add("PlayerfloatSave", oArray);
        foreach (KeyValuePair<string, float> oPairKeyValue in m_oPlayerfloatSave)
        {
            JObject oObject = new JObject();
            oObject["Key"] = oPairKeyValue.Key;
            oObject["Value"] = oPairKeyValue.Value;
            oArray.Add(oObject);
        }

        oArray = new JArray();
        oData.Add("PlayerBoolSave", oArray);
        foreach (KeyValuePair<string, bool> oPairKeyValue in m_oPlayerBoolSave)
        {
            JObject oObject = new JObject();
            oObject["Key"] = oPairKeyValue.Key;
            oObject["Value"] = oPairKeyValue.Value;
            oArray.Add(oObject);
        }

        oArray = new JArray();
        oData.Add("PlayerStringSave", oArray);
        foreach (KeyValuePair<string, string> oPairKeyValue in m_oPlayerStringSave)
        {
            JObject oObject = new JObject();
            oObject["Key"] = oPairKeyValue.Key;
            oObject["Value"] = oPairKeyValue.Value;
            oArray.Add(oObject);
        }
	}

	public void GetData(JObject oData)
    {
        // Clearing first means keys missing from the loaded data do not survive from before.
        m_oPlayerIntSave.Clear();
        m_oPlayerfloatSave.Clear();
        m_oPlayerBoolSave.Clear();
        m_oPlayerStringSave.Clear();

		// The int, float and bool arrays are read directly and must be present. A missing one
		// leaves oArray null. Duplicate keys inside an array make Dictionary.Add throw.
		JArray oArray = oData["PlayerIntSave"] as JArray;
		for(int iCnt = 0; iCnt < oArray.Count;++iCnt)
		{
			JObject oObject = oArray[iCnt] as JObject;
			m_oPlayerIntSave.Add(oObject["Key"].ToObject<string>(), oObject["Value"].ToObject<int>());
		}

		oArray = oData["PlayerfloatSave"] as JArray;
		for(int iCnt = 0; iCnt < oArray.Count;++iCnt)
		{
			JObject oObject = oArray[iCnt] as JObject;
			m_oPlayerfloatSave.Add(oObject["Key"].ToObject<string>(), oObject["Value"].ToObject<float>());
		}
		
		oArray = oData["PlayerBoolSave"] as JArray;
		for(int iCnt = 0; iCnt < oArray.Count;++iCnt)
		{
			JObject oObject = oArray[iCnt] as JObject;
			m_oPlayerBoolSave.Add(oObject["Key"].ToObject<string>(), oObject["Value"].ToObject<bool>());
		}

		JToken oStringToken;
		// The string array is optional. When it is absent, the string dictionary simply stays
		// empty.
		if (oData.TryGetValue("PlayerStringSave", out oStringToken))
        {
            oArray = oStringToken as JArray;
            for (int iCnt = 0; iCnt < oArray.Count; ++iCnt)
            {
                JObject oObject = oArray[iCnt] as JObject;
                m_oPlayerStringSave.Add(oObject["Key"].ToObject<string>(), oObject["Value"].ToObject<string>());
            }
        }

        if (m_oAfterGetData != null)
        {
            m_oAfterGetData();
        }
	}
}
