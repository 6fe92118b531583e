using UnityEngine;
using Newtonsoft.Json.Linq;

/// <summary>
/// A moving object that is a stack: one object on the map stands for m_iQuantity units of
/// m_eObjectType. Every change of the quantity is reported through OnQuantity, and a stack that
/// falls to zero leaves the map.
/// </summary>
public class ObjectOnMapQuantityType : ObjectOnMapMoving
{
	// ----------------------------------------
	// Member
	// ----------------------------------------
	public delegate void QuantityChange(ObjectOnMapType eType, int iOldValue, int iNewValue);

	/// <summary>
	/// Inventory subscribes here to keep its totals in step with the stack.
	/// </summary>
	[HideInInspector]
	public QuantityChange			m_oQuantityChangeCallback	= null;

	public ObjectOnMapType			m_eObjectType				= ObjectOnMapType.NO_OBJECT;
	public int						m_iMaxQuantity				= 20;
	public bool						m_bStackable				= true;

	[SerializeField]
	private int						m_iQuantityIntern			= 1;

	/// <summary>
	/// Every write goes through OnQuantity, so a plain "m_iQuantity -= n" keeps the inventory
	/// right; a stack written down to zero is disabled, which removes it from the map.
	/// </summary>
	public int m_iQuantity
	{
		get
		{
			return m_iQuantityIntern;
		}
		set
		{
			int iOldValue = m_iQuantityIntern;
			m_iQuantityIntern = value;

			if (iOldValue != m_iQuantityIntern)
			{
				if (m_eObjectType == ObjectOnMapType.NO_OBJECT)
				{
					m_eObjectType = GetObjectOnMapType();
				}

				OnQuantity(m_eObjectType, iOldValue, m_iQuantityIntern);

				if (m_oExtraInfoChange != null)
				{
					m_oExtraInfoChange();
				}
			}

			// Reported first, then disabled, so listeners see the last units leave before the
			// object does.
			if (m_iQuantityIntern <= 0 && gameObject.activeSelf)
			{
				gameObject.SetActive(false);
			}
		}
	}

	// ----------------------------------------
	// START
	// ----------------------------------------
	public override void OnEnable()
	{
		// The prefab names its type; an unset one takes the pool type once it is known.
		if (m_eObjectType == ObjectOnMapType.NO_OBJECT)
		{
			m_eObjectType = GetObjectOnMapType();
		}

		base.OnEnable();
	}

	// ----------------------------------------
	// QUANTITY
	// ----------------------------------------
	public virtual void OnQuantity(ObjectOnMapType eType, int iOldValue, int iNewValue)
	{
		if (m_oQuantityChangeCallback != null)
		{
			m_oQuantityChangeCallback(eType, iOldValue, iNewValue);
		}

		// A stack held in a storage tells its storage too, whose panel shows its quantities.
		if (IsInStorage() && m_oStorage.m_oOnObjectStoreChangeCallback != null)
		{
			m_oStorage.m_oOnObjectStoreChangeCallback(eType);
		}
	}

	public bool IsFull()
	{
		return m_iQuantity >= m_iMaxQuantity;
	}

	public bool IsEmpty()
	{
		return m_iQuantity <= 0;
	}

	/// <summary>
	/// Only a stack of the same type with room left takes more; a stack never merges into
	/// itself.
	/// </summary>
	public virtual bool CanAddObjectOnMapQuantity(ObjectOnMapQuantityType oObjectOnMapQuantity)
	{
		return oObjectOnMapQuantity != null                                     &&
			   oObjectOnMapQuantity != this                                     &&
			   m_bStackable                                                     &&
			   !IsFull()                                                        &&
			   oObjectOnMapQuantity.GetObjectOnMapType() == GetObjectOnMapType();
	}

	/// <summary>
	/// Moves units from the other stack into this one, up to the maximum: 15 into a stack of 10
	/// with a maximum of 20 leaves 20 here and 5 there. An emptied stack leaves the map.
	/// </summary>
	public virtual void AddObjectOnMapQuantity(ObjectOnMapQuantityType oObjectOnMapQuantity)
	{
		int iQuantityMoved = Mathf.Min(oObjectOnMapQuantity.m_iQuantity, m_iMaxQuantity - m_iQuantity);

		if (iQuantityMoved > 0)
		{
			m_iQuantity += iQuantityMoved;
			oObjectOnMapQuantity.m_iQuantity -= iQuantityMoved;
		}
	}

	/// <summary>
	/// Each unit of the stack can be reserved on its own.
	/// </summary>
	public override int MaxReserveForTask()
	{
		return m_iQuantity;
	}

	// ----------------------------------------
	// SERIALIZABLE
	// ----------------------------------------
	public override void AddData(JObject oData)
	{
		base.AddData(oData);

		oData["Quantity"] = m_iQuantity;
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);

		int iQuantity = m_iQuantity;
		oData.GetDataVerif<int>("Quantity", ref iQuantity);
		m_iQuantity = iQuantity;
	}
}
