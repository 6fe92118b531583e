/*
 * Butcher table that holds at most one body part, parenting the part to itself and placing it at
 * the first active body-position marker. Finished tables join a static list, which answers whether
 * any free, powered table exists and which table holds a given part. The held part's id is saved,
 * resolved after loading, and then placed again once all map objects exist.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class ObjectOnMapBucherTable : ObjectOnMapFurniture
{
	public GameObject[] m_oBodyPosition;

	public bool m_bBucherTableOccupied;

	public static List<ObjectOnMapBucherTable> m_sObjectOnMapBucherTableList = new List<ObjectOnMapBucherTable>();

	private ObjectOnMap m_oBodyPartProcessed;

	public static bool ButcherTableAvailable()
	{
		for (int i = 0; i < m_sObjectOnMapBucherTableList.Count; i++)
		{
			// A table counts as free only if its function is active, its occupied flag is false
			// and it holds no part.
			if (m_sObjectOnMapBucherTableList[i].m_bIsFunctionActive && !m_sObjectOnMapBucherTableList[i].m_bBucherTableOccupied && !(m_sObjectOnMapBucherTableList[i].m_oBodyPartProcessed != null))
			{
				return true;
			}
		}
		return false;
	}

	public static ObjectOnMapBucherTable GetButcherTableHavingBodyPart(ObjectOnMapBodyPart oBodyPart)
	{
		foreach (ObjectOnMapBucherTable item in m_sObjectOnMapBucherTableList)
		{
			if (item.GetBodyPart() == oBodyPart)
			{
				return item;
			}
		}
		return null;
	}

	public void SetBodyPartOnTable(ObjectOnMapBodyPart oPodypart)
	{
		// Any part already on the table is released first, so the table never holds two.
		if (m_oBodyPartProcessed != null)
		{
			ReleaseBodyPartOnTable();
		}
		m_oBodyPartProcessed = oPodypart;
		oPodypart.gameObject.transform.parent = base.transform;
		oPodypart.SetOnTable();
		GameObject[] oBodyPosition = m_oBodyPosition;
		foreach (GameObject oBodyPos in oBodyPosition)
		{
			// The first marker active in the hierarchy is used; if none is active, the part keeps
			// its current position.
			if (oBodyPos.activeInHierarchy)
			{
				oPodypart.gameObject.transform.position = oBodyPos.transform.position;
				oPodypart.GetComponent<ObjectOnMapFuncMovingSprite>().m_oSprite.transform.localPosition = new Vector3(0f, 0f, -10f);
				break;
			}
		}
	}

	public void ReleaseBodyPartOnTable()
	{
		(m_oBodyPartProcessed as ObjectOnMapMoving).RemoveFromTable();
		if (Singleton<ChangeHierarchi>.m_sInstance != null)
		{
			Singleton<ChangeHierarchi>.m_sInstance.AddHierarchieUpdate(m_oBodyPartProcessed.gameObject, null);
		}
		m_oBodyPartProcessed = null;
	}

	public ObjectOnMap GetBodyPart()
	{
		return m_oBodyPartProcessed;
	}

	public override void OnEnable()
	{
		base.OnEnable();
		m_oBodyPartProcessed = null;
		m_bBucherTableOccupied = false;
	}

	public override void OnDisable()
	{
		base.OnDisable();
		// Mirrors OnBuildFinished, the only place where a table joins the list.
		if (m_bBuildFinished)
		{
			m_sObjectOnMapBucherTableList.Remove(this);
		}
		if (m_oBodyPartProcessed != null)
		{
			ReleaseBodyPartOnTable();
		}
	}

	public override void OnBuildFinished()
	{
		base.OnBuildFinished();
		m_sObjectOnMapBucherTableList.Add(this);
	}

	public override void Dismantle()
	{
		// The part is released before base.Dismantle runs, so it leaves the table first.
		if (m_oBodyPartProcessed != null)
		{
			ReleaseBodyPartOnTable();
		}
		base.Dismantle();
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		if (m_oBodyPartProcessed != null)
		{
			oData["BodyPart"] = m_oBodyPartProcessed.m_sUniqueID;
		}
		else
		{
			// An empty table saves the literal "_null_" in place of an id.
			oData["BodyPart"] = "_null_";
		}
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		m_sObjectOnMapResolve.ReadRefTokenTemp(this, oData, "BodyPart");
	}

	public override void ResolveRef()
	{
		base.ResolveRef();
		m_sObjectOnMapResolve.ResolveOnObject(this, "BodyPart", ref m_oBodyPartProcessed);
	}

	public override void AfterAllObjectOnMapLoad()
	{
		base.AfterAllObjectOnMapLoad();
		if (m_oBodyPartProcessed != null)
		{
			// Because the part is still set, SetBodyPartOnTable first releases it and then places
			// it again, restoring its parent and position.
			SetBodyPartOnTable(m_oBodyPartProcessed.GetComponent<ObjectOnMapBodyPart>());
		}
	}
}
