/*
 * Keeps a serializable tally that maps object-on-map types to signed integer counts, plus a time
 * in hours, for use as a crafting cost or gain. Tallies can be merged or subtracted entry by
 * entry, scaled, pruned and shown as text. TakeFrom uses the tally as a budget against a physical
 * map object: it lowers the count and either returns the whole object or splits a stack, spawning
 * a new object for the taken part. Counts may go negative through Remove, so the queries treat
 * zero and negatives differently.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;


[System.Serializable]
public class CraftList
{
	/// <summary>
	/// Hours attached to the tally; Add and Remove sum it, CopyCostTo copies it, but Clear, the
	/// ClearOf methods and MultObjectOnMapType leave it unchanged.
	/// </summary>
	public float m_fTimeInHour;

	public CraftList()
	{

	}

	/// <summary>
	/// Starts the tally with a single entry; with the default quantity, new CraftList(t) means one
	/// of t.
	/// </summary>
	public CraftList (ObjectOnMapType eType,int iQuantity = 1)
	{
		m_oObjectOnMapTypeValueList.Add(eType, iQuantity);
	}

	public void CopyCostTo(CraftList oCraftCostDestination)
	{
		// on ne fait pas la copy pour risque de copie sur soi-meme
		if(this != oCraftCostDestination)
		{
			// Clearing first makes the destination an exact copy instead of a merge; on a
			// self-copy this line would empty the source before the loop read it.
			oCraftCostDestination.m_oObjectOnMapTypeValueList.Clear();
			foreach(KeyValuePair<ObjectOnMapType, int> oPair in m_oObjectOnMapTypeValueList)
			{
				oCraftCostDestination.m_oObjectOnMapTypeValueList.Add (oPair.Key, oPair.Value);
			}
			// copy of time
			oCraftCostDestination.m_fTimeInHour = m_fTimeInHour;
		}
	}

	public void Add(CraftList oCraftCostDestination)
	{
		foreach(KeyValuePair<ObjectOnMapType,int> oPair in oCraftCostDestination.m_oObjectOnMapTypeValueList)
		{
			if(m_oObjectOnMapTypeValueList.ContainsKey(oPair.Key))
				m_oObjectOnMapTypeValueList[oPair.Key]+=oPair.Value;
			else
				m_oObjectOnMapTypeValueList.Add (oPair.Key,oPair.Value);
		}
		m_fTimeInHour+=oCraftCostDestination.m_fTimeInHour;
	}	

	/// <summary>
	/// Subtracts entry by entry; missing keys are added negated, so {wood:2} minus {wood:3,
	/// stone:1} gives {wood:-1, stone:-1}.
	/// </summary>
	public void Remove(CraftList oCraftCostDestination)
	{
		foreach(KeyValuePair<ObjectOnMapType,int> oPair in oCraftCostDestination.m_oObjectOnMapTypeValueList)
		{
			if(m_oObjectOnMapTypeValueList.ContainsKey(oPair.Key))
				m_oObjectOnMapTypeValueList[oPair.Key]-=oPair.Value;
			else
				m_oObjectOnMapTypeValueList.Add (oPair.Key,-oPair.Value);
		}
		m_fTimeInHour-=oCraftCostDestination.m_fTimeInHour;
	}

	public void Add(ObjectOnMapType oObjectTypeType,int iQuantity)
	{
		if(m_oObjectOnMapTypeValueList.ContainsKey(oObjectTypeType))
			m_oObjectOnMapTypeValueList[oObjectTypeType] +=iQuantity;
		else
			m_oObjectOnMapTypeValueList.Add(oObjectTypeType,iQuantity);
	}

	/// <summary>
	/// Keys with a zero count still count as empty, but any negative count makes the tally
	/// non-empty.
	/// </summary>
	public bool IsEmpty()
	{
		foreach(KeyValuePair<ObjectOnMapType,int> oPair in m_oObjectOnMapTypeValueList)
		{
			if(oPair.Value!=0)
				return false;
		}
		return true;
	}

	public bool Contain(ObjectOnMapType oObjectType)
	{
		// Only a strictly positive count counts as contained, so zero and negative entries fail
		// this test and make TakeFrom refuse.
		return(m_oObjectOnMapTypeValueList.ContainsKey(oObjectType)&&m_oObjectOnMapTypeValueList[oObjectType]>0);
	}

	// take max possible from ObjectOnMapMoving (take maybe actually the max)
	public ObjectOnMapMoving TakeMaxFrom(ObjectOnMapMoving oObjectOnMap)
	{
		return TakeFrom(oObjectOnMap,int.MaxValue);
	}

	/// <summary>
	///  take the number of oObjectOnMap in parameter with max equal to iQuantityTaken
	/// </summary>
	/// <param name="oObjectOnMap"></param>
	/// <param name="iQuantityTaken"></param>
	public ObjectOnMapMoving TakeFrom(ObjectOnMapMoving oObjectOnMap,int iQuantityTaken)
	{
		// A crate is budgeted by the type it holds rather than its own type.
		bool bIsObjectOnMapCrate = oObjectOnMap is ObjectOnMapCrate;
		ObjectOnMapType eObjectOnMapType = oObjectOnMap.GetObjectOnMapType();
		if (bIsObjectOnMapCrate)
			eObjectOnMapType = (oObjectOnMap as ObjectOnMapCrate).GetObjectOnMapTypeInside();

		// verify if object is in list
		if(Contain(eObjectOnMapType))
		{
			// if ObjectOnMapQuantityType destroy to many object or create new ObjectOnMapQuantityType
			if (oObjectOnMap is ObjectOnMapQuantityType) 
			{
				ObjectOnMapQuantityType oObjectOnMapQuantityType= oObjectOnMap as ObjectOnMapQuantityType;

				// Takes the smallest of the stack size, the request and the remaining budget; a
				// stack of 10 with budget 4 and TakeMaxFrom's int.MaxValue request takes 4.
				int iObjectToTake = ToolExt.MinInt(oObjectOnMapQuantityType.m_iQuantity,Mathf.Min(iQuantityTaken,m_oObjectOnMapTypeValueList[eObjectOnMapType]));

				// decrease of object
				m_oObjectOnMapTypeValueList[eObjectOnMapType]-=iObjectToTake;

				// if all taken
				if (iObjectToTake==oObjectOnMapQuantityType.m_iQuantity)
				{
					// The whole stack fits the budget, so the original object is handed back
					// without splitting.
					return oObjectOnMapQuantityType;
				}
				else
				{
					// change quantity in ObjectOnMapQuantityType
					oObjectOnMapQuantityType.m_iQuantity-=iObjectToTake;		

					// object to drop
					GameObject oNewObject = ObjectOnMapManager.m_sObjectOnMapManager.GetFreeGameObject((int)oObjectOnMap.GetObjectOnMapType());
					ObjectOnMapQuantityType oNewObjectOnMapQuantityType = oNewObject.GetComponent<ObjectOnMapQuantityType>();
					oNewObjectOnMapQuantityType.m_iQuantity=iObjectToTake;

					if (bIsObjectOnMapCrate)
						(oNewObjectOnMapQuantityType as ObjectOnMapCrate).SetObjectOnMapTypeInside((oObjectOnMap as ObjectOnMapCrate).GetObjectOnMapTypeInside());

					// use same place as oObjectOnMap
					oNewObject.transform.position = oObjectOnMap.transform.position;

					return oNewObject.GetComponent<ObjectOnMapQuantityType>();

				}

			}
			else // else destroy it
			{	
				// Non-stack objects cost exactly one, keyed by their own type; a request below 1
				// falls through to the error and a null result.
				if (iQuantityTaken>=1)
				{
					m_oObjectOnMapTypeValueList[oObjectOnMap.GetObjectOnMapType()]--;
					return oObjectOnMap;
				}
			}
		}
		// Reached when the type has no positive budget or nothing was requested.
		Debug.LogError ("can't Remove "+oObjectOnMap.gameObject.name+" in CraftList");
		return null;

	}


	public int GetNbOnjectOnMap(ObjectOnMapType m_eObjectOnMapType)
	{
		if(m_oObjectOnMapTypeValueList.ContainsKey(m_eObjectOnMapType))
		{
			return m_oObjectOnMapTypeValueList[m_eObjectOnMapType];
		}
		return 0;
	}

	public void ClearOfZeroQuantity()
	{
		// Keys are copied to a list because removing from a dictionary while enumerating it would
		// throw.
		List<ObjectOnMapType> oKeysObjectOnMapTypeValueList = new List<ObjectOnMapType>(m_oObjectOnMapTypeValueList.Keys);
		foreach (ObjectOnMapType eObjectOnMapType in oKeysObjectOnMapTypeValueList)
		{
			if(m_oObjectOnMapTypeValueList[eObjectOnMapType]<=0)
			{
				m_oObjectOnMapTypeValueList.Remove(eObjectOnMapType);
			}
		}
	}

	public void ClearOfObjectOnMapType(ObjectOnMapType m_eObjectOnMapType)
	{
		List<ObjectOnMapType> oKeysObjectOnMapTypeValueList = new List<ObjectOnMapType>(m_oObjectOnMapTypeValueList.Keys);
		foreach (ObjectOnMapType eObjectOnMapType in oKeysObjectOnMapTypeValueList)
		{
			if(eObjectOnMapType ==m_eObjectOnMapType )
			{
				m_oObjectOnMapTypeValueList.Remove(eObjectOnMapType);
			}
		}
	}

	public void Clear()
	{
		m_oObjectOnMapTypeValueList.Clear();
	}

	public void MultObjectOnMapType(float fMultFactor)
	{
		List<ObjectOnMapType> oKeysObjectOnMapTypeValueList = new List<ObjectOnMapType>(m_oObjectOnMapTypeValueList.Keys);
		foreach (ObjectOnMapType eObjectOnMapType in oKeysObjectOnMapTypeValueList)
		{
			float fOldValue = m_oObjectOnMapTypeValueList[eObjectOnMapType];
			float fNewValue = fOldValue*fMultFactor;
				
			// Mathf.RoundToInt sends halves to the even integer, so 3 × 0.5 gives 2 and 5 × 0.5
			// also gives 2.
			int iNewValue=Mathf.RoundToInt(fNewValue);
			m_oObjectOnMapTypeValueList[eObjectOnMapType]=iNewValue;
		}
	}

	public ObjectOnMapType GetOneType()
	{
		// Counts keys regardless of their values, so a single zero entry still returns its type;
		// call ClearOfZeroQuantity first to avoid that.
		if(m_oObjectOnMapTypeValueList.Count!=1)
		{
			return ObjectOnMapType.NO_OBJECT;
		}
		return m_oObjectOnMapTypeValueList.ElementAt(0).Key;
	}

	public int GetNbOneType()
	{
		// -1 signals zero or several entries, as NO_OBJECT does in GetOneType.
		if(m_oObjectOnMapTypeValueList.Count!=1)
		{
			return -1;
		}
		return m_oObjectOnMapTypeValueList.ElementAt(0).Value;
	}

	/// <summary>
	/// Sign rule ToText uses for each count.
	/// </summary>
	public enum CraftTextSign
	{
		NO_SIGN,
		DEFAULT_SIGN,
		FORCE_COST,
		FORCE_GAIN,
	}

	public string ToText(CraftTextSign eSign )
	{
		StringBuilder sTextBuilder = new StringBuilder();

		bool bFirst=true;
		// Entries are written in dictionary order, separated by one space, each as a number
		// followed by the type's title from InfoManager.
		foreach(KeyValuePair<ObjectOnMapType,int> oKeyValue in m_oObjectOnMapTypeValueList )
		{
			if(!bFirst)
			{
				sTextBuilder.Append(" ");
			}
				
			// sign and number
			if(eSign ==CraftTextSign.DEFAULT_SIGN)
				sTextBuilder.AppendFormat( "{0} {1}",oKeyValue.Value.ToString("+0;-#"),InfoManager.m_sInfoManager.GetTitle(oKeyValue.Key));
			else
				if(eSign ==CraftTextSign.FORCE_COST)	
					sTextBuilder.AppendFormat( "-{0} {1}",oKeyValue.Value.ToString(),InfoManager.m_sInfoManager.GetTitle(oKeyValue.Key));
				else
					if(eSign ==CraftTextSign.FORCE_GAIN)	
						sTextBuilder.AppendFormat( "+{0} {1}",oKeyValue.Value.ToString(),InfoManager.m_sInfoManager.GetTitle(oKeyValue.Key));
			else
				sTextBuilder.AppendFormat( "{0} {1}",oKeyValue.Value.ToString(),InfoManager.m_sInfoManager.GetTitle(oKeyValue.Key));
			bFirst=false;
		}

		return sTextBuilder.ToString();
	}

	/// <summary>
	/// One static comparer is shared by every tally's dictionary.
	/// </summary>
	[HideInInspector]
	public static EnumComparer<ObjectOnMapType> comparerObjectOnMapType = new EnumComparer<ObjectOnMapType>();
	/// <summary>
	/// A concrete non-generic subclass gives the dictionary a serializable type while keeping the
	/// comparer constructor.
	/// </summary>
	[System.Serializable]public class ObjectOnMapTypeValueDictionary: AdvancedInspector.UDictionary<ObjectOnMapType,int> {
		public ObjectOnMapTypeValueDictionary() : base() {}
		public ObjectOnMapTypeValueDictionary(System.Collections.Generic.IEqualityComparer<ObjectOnMapType> comparer) : base(comparer) {}
	}

	/// <summary>
	/// Key is the object type, value its signed count; entries are added by Add and the constructor
	/// and removed only by Clear and the ClearOf methods.
	/// </summary>
	[SerializeField]
	public ObjectOnMapTypeValueDictionary m_oObjectOnMapTypeValueList = new ObjectOnMapTypeValueDictionary(comparerObjectOnMapType);
}
