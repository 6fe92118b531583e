/*
 * Lets the player choose which character families a finished turret or character detector targets.
 * Four buttons, one per family, call Switch, which toggles that family's bit in the object's
 * targeted flags and redraws every button from the new set. Add and Remove write to whichever
 * object is set and then fire m_oOnFamilyTargetedChangeCallback. Only a detector gets subscribed
 * to that callback, so its zone targets update at once.
 */
using UnityEngine;

public class ObjectOnMapPanelSubMenuTargetType : ObjectOnMapPanelSubMenu
{
    public override void SetObjectOnMap(ObjectOnMap oObjectOnMap)
	{
		base.SetObjectOnMap(oObjectOnMap);
		// Both references are reset so nothing from the previously shown object survives; after
		// the casts, at most one is non-null.
		m_oObjectOnMapTurretProjectile = null;
		m_oObjectOnMapSwitchCharacterDetector = null;
		m_oObjectOnMapTurretProjectile = (oObjectOnMap as ObjectOnMapTurretProjectile);
		m_oObjectOnMapSwitchCharacterDetector = (oObjectOnMap as ObjectOnMapSwitchCharacterDetector);
		// Clearing the callback drops a previous detector's handler before a new one may be
		// attached.
		m_oOnFamilyTargetedChangeCallback = null;
		// The bool conversion is Unity's object test, false for null or destroyed objects.
		if ((bool)m_oObjectOnMapSwitchCharacterDetector)
		{
			m_oOnFamilyTargetedChangeCallback += new ToolExt.SimpleCallBack(m_oObjectOnMapSwitchCharacterDetector.ZoneTargetsUpdate);
		}
		// The indices are fixed at 0 to 3, so the button array needs at least four entries.
		m_oFamillybutton[0].SetFamilly(CharacterFamily.VICTIM, this);
		m_oFamillybutton[1].SetFamilly(CharacterFamily.MONSTER, this);
		m_oFamillybutton[2].SetFamilly(CharacterFamily.HUNTER, this);
		m_oFamillybutton[3].SetFamilly(CharacterFamily.FOREST_CREATURE, this);
		ButtonSelectFamilly[] oFamillybutton = m_oFamillybutton;
		for (int i = 0; i < oFamillybutton.Length; i++)
		{
			oFamillybutton[i].Refresh(GetAttachedObjectCharacterFamillyTargeted());
		}
	}

	public override bool IsActiveObjectOnMap(ObjectOnMap oObjectOnMap)
	{
		return (oObjectOnMap is ObjectOnMapTurretProjectile || oObjectOnMap is ObjectOnMapSwitchCharacterDetector) && (oObjectOnMap as ObjectOnMapBuild).IsBuildFinish();
	}

	public void Switch(CharacterFamily oCharacterFamilly)
	{
		// This is a flags test. With VICTIM|MONSTER targeted, clicking MONSTER finds its bit set
		// and removes it, leaving VICTIM; clicking HUNTER instead adds it.
		if ((GetAttachedObjectCharacterFamillyTargeted() & oCharacterFamilly) != 0)
		{
			RemoveAttachedObjectCharacterFamillyTargeted(oCharacterFamilly);
		}
		else
		{
			AddAttachedObjectCharacterFamillyTargeted(oCharacterFamilly);
		}
		ButtonSelectFamilly[] oFamillybutton = m_oFamillybutton;
		for (int i = 0; i < oFamillybutton.Length; i++)
		{
			oFamillybutton[i].Refresh(GetAttachedObjectCharacterFamillyTargeted());
		}
	}

	public CharacterFamily GetAttachedObjectCharacterFamillyTargeted()
	{
		if (m_oObjectOnMapTurretProjectile)
		{
			return m_oObjectOnMapTurretProjectile.m_oCharacterFamillyTargeted;
		}
		if (m_oObjectOnMapSwitchCharacterDetector)
		{
			return m_oObjectOnMapSwitchCharacterDetector.m_oCharacterFamillyTargeted;
		}
		// Falls back to ALL_ENNEMIE when neither object is set.
		return CharacterFamily.ALL_ENNEMIE;
	}

	public void AddAttachedObjectCharacterFamillyTargeted(CharacterFamily oCharacterFamily)
	{
		if (m_oObjectOnMapTurretProjectile)
		{
			m_oObjectOnMapTurretProjectile.m_oCharacterFamillyTargeted |= oCharacterFamily;
		}
		if (m_oObjectOnMapSwitchCharacterDetector)
		{
			m_oObjectOnMapSwitchCharacterDetector.m_oCharacterFamillyTargeted |= oCharacterFamily;
		}
		if (m_oOnFamilyTargetedChangeCallback != null)
		{
			m_oOnFamilyTargetedChangeCallback();
		}
	}

	public void RemoveAttachedObjectCharacterFamillyTargeted(CharacterFamily oCharacterFamily)
	{
		if (m_oObjectOnMapTurretProjectile)
		{
			// AND with the complement clears only the given family's bits and keeps the rest.
			m_oObjectOnMapTurretProjectile.m_oCharacterFamillyTargeted &= ~oCharacterFamily;
		}
		if (m_oObjectOnMapSwitchCharacterDetector)
		{
			m_oObjectOnMapSwitchCharacterDetector.m_oCharacterFamillyTargeted &= ~oCharacterFamily;
		}
		if (m_oOnFamilyTargetedChangeCallback != null)
		{
			m_oOnFamilyTargetedChangeCallback();
		}
	}

    //variables
    public ButtonSelectFamilly[] m_oFamillybutton;
	private ObjectOnMapTurretProjectile m_oObjectOnMapTurretProjectile;
	private ObjectOnMapSwitchCharacterDetector m_oObjectOnMapSwitchCharacterDetector;
	public ToolExt.SimpleCallBack m_oOnFamilyTargetedChangeCallback;
}
