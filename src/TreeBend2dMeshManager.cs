/*
 * Drives the animation of the visible TreeBend2DMesh objects from one Update, refreshing at most
 * m_iRefreshMaxPerFrame trees per frame in round-robin order.
 */
using UnityEngine;
using System.Collections.Generic;

public class TreeBend2DMeshManager : MonoBehaviour
{

	#region SINGLETON

	public static TreeBend2DMeshManager m_ManagerTree;

	#endregion

	void Awake ()
	{
		m_ManagerTree = this;
	}

	void OnDestroy ()
	{

		m_ManagerTree = null;
	}



	void Update ()
	{
		int iCount = m_oTreeListVisible.Count;
		int RefreshCount = Mathf.Min (iCount, m_iRefreshMaxPerFrame);

		// Resets the cursor when trees have been removed and the list has shrunk below it.
		if (m_iRefreshIndex >= iCount) {
			m_iRefreshIndex = 0;
		}


		// Calcule du temps delta ramené pour N frames
		float fDelta = 0;
		if (RefreshCount > 0) {
			// Each tree is reached once every iCount/RefreshCount frames, so its delta is scaled
			// up to match. For example, 250 trees at 100 per frame gives 2.5 × deltaTime.
			fDelta = Time.deltaTime * (iCount / (float)RefreshCount);
		}

		for (int i = 0; i < RefreshCount; i++) {
			m_oTreeListVisible [m_iRefreshIndex].RefreshMeshAnim (fDelta);
			m_iRefreshIndex = (m_iRefreshIndex + 1) % iCount;
		}
	}

	[HideInInspector]
	public List<TreeBend2DMesh>
		m_oTreeListVisible = new List<TreeBend2DMesh> ();

	// ANIMATION SYSTEM

	public int m_iRefreshMaxPerFrame = 100;
	int m_iRefreshIndex = 0;
}
