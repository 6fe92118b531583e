/*
 * A map object that holds a quantity of one object type inside it. Setting that inside type swaps
 * in a pooled icon under m_oIconContainPos and registers the crate with the global Inventory. It
 * unregisters under the previous type first. Quantity changes go to the base class and the crate
 * callback only while the crate holds something. Saving writes the inside type, and loading
 * applies that type before the base data is read.
 */
using UnityEngine;
using System.Text;
using Newtonsoft.Json.Linq;

public class ObjectOnMapCrate : ObjectOnMapQuantityType
{
	public QuantityChange			m_oCrateQuantityChangeCallback 	= null;
	public GameObject				m_oIconContainPos				= null;

	/// <summary>
	/// Stays NO_OBJECT while empty; RemoveInventory and OnQuantity both do nothing in that state.
	/// </summary>
	private ObjectOnMapType			m_oObjectOnMapTypeInside 		= ObjectOnMapType.NO_OBJECT;								
	private GameObject				m_oIconContain					= null;

	public override void OnEnable ()
	{
		base.OnEnable();
	}

	public override void OnDisable()
	{
		base.OnDisable();

		// Must run before the type is reset below, since RemoveInventory skips once the type is
		// NO_OBJECT.
		RemoveInventory();

		m_oObjectOnMapTypeInside = ObjectOnMapType.NO_OBJECT;

		RemoveIcon();
	}

	public void SetObjectOnMapTypeInside(ObjectOnMapType oObjectOnMapTypeInside)
	{
		// Unregisters under the old type before it is overwritten, so the inventory entry is
		// replaced rather than added a second time.
		if(m_oObjectOnMapTypeInside != ObjectOnMapType.NO_OBJECT)	
		{
			RemoveInventory();
		}

		m_oObjectOnMapTypeInside = oObjectOnMapTypeInside;

		AddIcon();

		AddInventory();
	}

	public ObjectOnMapType GetObjectOnMapTypeInside()
	{
		return m_oObjectOnMapTypeInside;
	}


	// ----------------------------------------
	// ICON
	// ----------------------------------------
	private	void	AddIcon()
	{
		// Returns any previous icon to the pool, so switching types never leaves two icons
		// attached.
		RemoveIcon();

		// The pool is indexed by the inside type cast to int, so each type gets its own icon
		// prefab.
		m_oIconContain = ObjectOnMapIcons.m_sObjectOnMapIcons.GetFreeGameObject((int)m_oObjectOnMapTypeInside, false);
		m_oIconContain.GetComponent<ObjectOnMapIcon>().SetInGame();
		
		// Parented without keeping world position, then snapped to the anchor's position and reset
		// to unit scale.
		m_oIconContain.transform.SetParent(m_oIconContainPos.transform, false);
		m_oIconContain.transform.position = m_oIconContainPos.transform.position;	
		m_oIconContain.transform.localScale = Vector3.one;
	}

	private	void	RemoveIcon()
	{
		// Skipped when no icon was taken or the icon pool singleton no longer exists.
		if(m_oIconContain != null && ObjectOnMapIcons.m_sObjectOnMapIcons != null)
		{
			ObjectOnMapIcons.m_sObjectOnMapIcons.FreeNotRecycleByDisableGameObject(m_oIconContain);
			m_oIconContain = null;
		}
	}

	
	// ----------------------------------------
	// INVENTORY
	// ----------------------------------------
	private	void	AddInventory()
	{
		if(Inventory.m_sInventory != null)
		{
			Inventory.m_sInventory.AddCrateInventory(this);			
		}
	}

	private	void	RemoveInventory()
	{
		if((Inventory.m_sInventory != null)	&& m_oObjectOnMapTypeInside != ObjectOnMapType.NO_OBJECT)
		{
			Inventory.m_sInventory.RemoveCrateInventory(this);
		}
	}


	public override void OnQuantity(ObjectOnMapType eType, int iOldValue, int iNewValue)
	{
		// Changes on an empty crate are ignored entirely.
		if(m_oObjectOnMapTypeInside != ObjectOnMapType.NO_OBJECT)
		{
			base.OnQuantity(eType,iOldValue,iNewValue);

			if(m_oCrateQuantityChangeCallback != null)
			{
				// The callback receives the inside type, not eType.
				m_oCrateQuantityChangeCallback(m_oObjectOnMapTypeInside,iOldValue,iNewValue);
			}
		}
	}

	public override bool CanAddObjectOnMapQuantity(ObjectOnMapQuantityType oObjectOnMapQuantity)
	{
		// Accepts only another crate that holds the same type, and only while this crate is not
		// full.
		return (oObjectOnMapQuantity as ObjectOnMapCrate) != null                                       && 
				!IsFull()                                                                               && 
			   (oObjectOnMapQuantity as ObjectOnMapCrate).m_oObjectOnMapTypeInside == m_oObjectOnMapTypeInside;
	}

	public override string GetExtraInfoDesc()
	{
		
		StringBuilder oStringBuilder = new StringBuilder();
		oStringBuilder.Append(base.GetExtraInfoDesc());

		// With a quantity of 5 this appends the CRATE_CONTAIN text, then "5 X", then the localized
		// title of the inside type.
		oStringBuilder.AppendFormat("{0} {1} X {2}",ScriptLocalization.CRATE_CONTAIN,m_iQuantity,InfoManager.m_sInfoManager.GetTitle(m_oObjectOnMapTypeInside));
	
		return oStringBuilder.ToString();
	}


	// ----------------------------------------
	// SERIALIZABLE
	// ----------------------------------------
	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		
		oData["ObjectOnMapTypeInside"] = JToken.FromObject(m_oObjectOnMapTypeInside);
	}
	
	public override void GetData(JObject oData)
	{
		// Starts as NO_OBJECT and is passed by ref to the reader.
		ObjectOnMapType eObjectOnMapTypeInside = ObjectOnMapType.NO_OBJECT;
		JObjectExt.GetDataVerif<ObjectOnMapType>(oData, "ObjectOnMapTypeInside", ref eObjectOnMapTypeInside);
		// Applies the type, with its icon and inventory registration, before the base class
		// restores its own data.
		SetObjectOnMapTypeInside(eObjectOnMapTypeInside);
		base.GetData(oData);
	}

}
