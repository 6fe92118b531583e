using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Deferred re-parenting. Code running while objects are being enabled or disabled may not change
/// the hierarchy, so it queues the change here; the queue is applied in LateUpdate, in order.
/// </summary>
public class ChangeHierarchi : Singleton<ChangeHierarchi>
{
	private class HierarchieUpdate
	{
		public GameObject m_oObject;
		public GameObject m_oNewParent;
		public bool m_bToRoot;
		public bool m_bResetLocalPosition;
		public bool m_bResetLocalRotation;
		public bool m_bResetLocalScale;
	}

	private List<HierarchieUpdate> m_oHierarchieUpdateList = new List<HierarchieUpdate>();

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// Queues moving oObject under oNewParent (null: to the scene root), keeping its world place;
	/// the flags then reset its local position, rotation and scale under the new parent.
	/// </summary>
	public void AddHierarchieUpdate(GameObject oObject, GameObject oNewParent, bool bResetLocalPosition = false, bool bResetLocalRotation = false, bool bResetLocalScale = false)
	{
		HierarchieUpdate oUpdate = new HierarchieUpdate();
		oUpdate.m_oObject = oObject;
		oUpdate.m_oNewParent = oNewParent;
		oUpdate.m_bToRoot = ReferenceEquals(oNewParent, null);
		oUpdate.m_bResetLocalPosition = bResetLocalPosition;
		oUpdate.m_bResetLocalRotation = bResetLocalRotation;
		oUpdate.m_bResetLocalScale = bResetLocalScale;
		m_oHierarchieUpdateList.Add(oUpdate);
	}

	// ---------------------------------------------------------------------------------------------
	void LateUpdate()
	{
		if (m_oHierarchieUpdateList.Count == 0)
		{
			return;
		}

		// Moves queued while these are applied wait for the next frame.
		List<HierarchieUpdate> oUpdateList = new List<HierarchieUpdate>(m_oHierarchieUpdateList);
		m_oHierarchieUpdateList.Clear();

		foreach (HierarchieUpdate oUpdate in oUpdateList)
		{
			// Skipped when the object, or the parent it was to go under, was destroyed meanwhile.
			if (oUpdate.m_oObject == null || (!oUpdate.m_bToRoot && oUpdate.m_oNewParent == null))
			{
				continue;
			}

			Transform oTransform = oUpdate.m_oObject.transform;
			oTransform.SetParent(oUpdate.m_bToRoot ? null : oUpdate.m_oNewParent.transform, true);

			if (oUpdate.m_bResetLocalPosition)
			{
				oTransform.localPosition = Vector3.zero;
			}
			if (oUpdate.m_bResetLocalRotation)
			{
				oTransform.localRotation = Quaternion.identity;
			}
			if (oUpdate.m_bResetLocalScale)
			{
				oTransform.localScale = Vector3.one;
			}
		}
	}
}
