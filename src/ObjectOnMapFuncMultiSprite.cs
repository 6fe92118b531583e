using UnityEngine;

/// <summary>
/// An object drawn with one sprite among several, chosen by the size of its stack: the entry with
/// the largest minimum quantity not above the stack is shown. The first entry stands for the
/// object on its own (a thrown projectile, an icon).
/// </summary>
public class ObjectOnMapFuncMultiSprite : ObjectOnMapFunc
{
	[System.Serializable]
	public class MultiSprite
	{
		public int	m_iQuantityMin;
		public int	m_iSpriteID;
	}

	public tk2dSprite		m_oSprite;
	public MultiSprite[]	m_oSpriteList = new MultiSprite[0];

	private ObjectOnMapQuantityType	m_oObjectOnMapQuantity;

	public override void OnEnable()
	{
		base.OnEnable();

		m_oObjectOnMapQuantity = GetObjectOnMapAttach() as ObjectOnMapQuantityType;
		if (m_oObjectOnMapQuantity != null)
		{
			m_oObjectOnMapQuantity.m_oQuantityChangeCallback += OnQuantityChange;
		}
		UpdateSprite();
	}

	public override void OnDisable()
	{
		base.OnDisable();

		if (m_oObjectOnMapQuantity != null)
		{
			m_oObjectOnMapQuantity.m_oQuantityChangeCallback -= OnQuantityChange;
			m_oObjectOnMapQuantity = null;
		}
	}

	private void OnQuantityChange(ObjectOnMapType eType, int iOldValue, int iNewValue)
	{
		UpdateSprite();
	}

	public override void UpdateSprite()
	{
		base.UpdateSprite();

		if (m_oSprite == null || m_oSpriteList.Length == 0)
		{
			return;
		}

		int iQuantity = m_oObjectOnMapQuantity != null ? m_oObjectOnMapQuantity.m_iQuantity : 1;
		MultiSprite oSpriteToShow = m_oSpriteList[0];
		foreach (MultiSprite oMultiSprite in m_oSpriteList)
		{
			if (oMultiSprite.m_iQuantityMin <= iQuantity && oMultiSprite.m_iQuantityMin >= oSpriteToShow.m_iQuantityMin)
			{
				oSpriteToShow = oMultiSprite;
			}
		}

		if (m_oSprite.spriteId != oSpriteToShow.m_iSpriteID)
		{
			m_oSprite.SetSprite(oSpriteToShow.m_iSpriteID);
		}
	}
}
