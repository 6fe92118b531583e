/*
 * Accumulates the real time elapsed between named checkpoints and logs the totals every frame.
 * ProfileBegin sets a start mark. Each Profile call adds the time since the previous mark to its
 * checkpoint and moves the mark, so a checkpoint hit several times in one frame sums its times.
 * Update prints each total in milliseconds and resets it to zero while keeping the keys. Nothing
 * happens unless m_bActive is set on the singleton instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class ProfilerManager : Singleton<ProfilerManager> {


	public static float m_fCurrentTime = 0;
	public static bool m_bInitTime = false;
	public bool m_bActive = false;
	private Dictionary<string, float> m_oProfileRecord = new Dictionary<string, float>();


	public static void ProfileBegin()
	{
		if (m_sInstance.m_bActive)
		{
			if (!m_bInitTime)
			{
				m_fCurrentTime = Time.realtimeSinceStartup;
				m_bInitTime = true;
			}
			m_fCurrentTime = Time.realtimeSinceStartup;
		}
	}

	public static void Profile(string sCheckPoint)
	{
		if (m_sInstance.m_bActive)
		{
			if (!m_bInitTime)
			{
				m_fCurrentTime = Time.realtimeSinceStartup;
				m_bInitTime = true;
			}

			if (!m_sInstance.m_oProfileRecord.ContainsKey(sCheckPoint))
			{
				m_sInstance.m_oProfileRecord.Add(sCheckPoint, Time.realtimeSinceStartup - m_fCurrentTime);
			}
			else
			{
				// Example: with the mark at 1.000 s, a call at 1.004 s adds 0.004, which is logged
				// as 4 ms.
				m_sInstance.m_oProfileRecord[sCheckPoint] += Time.realtimeSinceStartup - m_fCurrentTime;
			}
			m_fCurrentTime = Time.realtimeSinceStartup;
		}
	}
	void Start () {
		
	}
	
	void Update () {
		
		if(m_bActive)
		{
			foreach(KeyValuePair<string, float> flPoint in m_oProfileRecord)
			{
				Debug.Log(flPoint.Key + ": " + flPoint.Value * 1000 + " ms");
			}
			// Keys are copied to a list before values are written, so the dictionary is not
			// modified while it is being enumerated.
			List<string> oCheckPointList = new List<string>(m_oProfileRecord.Keys);
			foreach(string sCheckPoint in oCheckPointList)
			{
				m_oProfileRecord[sCheckPoint] = 0;
			}
		}
	}
}
