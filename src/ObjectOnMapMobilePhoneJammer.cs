/*
 * Phone jammer with a circular zone that keeps a per-victim counter, m_bMobilePhoneJammers, which
 * each active jammer covering the victim raises by one. Zone enter and leave events adjust the
 * counter while the jammer is active. RefreshActive applies or removes the jammer for every victim
 * already inside when its active state changes. Zone events are subscribed only once building
 * finishes. OnDisable takes back any counts this jammer added. Selecting or placing a jammer shows
 * the zones of the other registered jammers.
 */
using System.Collections.Generic;
using UnityEngine;

using OnMapType = ObjectOnMapType;

using Newtonsoft.Json.Linq;

public class ObjectOnMapMobilePhoneJammer : ObjectOnMapBuildGround
{
    public GameObject m_oFX = null;

    private ObjectOnMapFuncCircularZoneTrigger m_oObjectOnMapFuncCircularZoneTrigger = null;
	private ObjectOnMapFuncActiveCondition m_oObjectOnMapFuncActiveCondition = null;
	/// <summary>
	/// True while this jammer's +1 is applied to victims inside, and compared against
	/// m_bIsFunctionActive.
	/// </summary>
	private bool m_bJammerActive = false;

	/// <summary>
	/// Static registry shared by all jammers, added to in OnEnable and removed from in OnDisable.
	/// </summary>
	public static List<ObjectOnMapMobilePhoneJammer> m_oObjectOnMapMobilePhoneJammerList = new List<ObjectOnMapMobilePhoneJammer>();

    public override void OnEnable()
    {
        base.OnEnable();
        m_oObjectOnMapFuncCircularZoneTrigger = GetComponent<ObjectOnMapFuncCircularZoneTrigger>();
		m_oObjectOnMapFuncActiveCondition = GetComponent<ObjectOnMapFuncActiveCondition>();
		// RefreshActive is attached here; OnBuildFinished re-attaches it without doubling, so the
		// single removal in OnDisable detaches it.
		m_oObjectOnMapFuncActiveCondition.m_oOnActiveRefreshWhenChanged += RefreshActive;

		m_oObjectOnMapMobilePhoneJammerList.Add(this);
	}

    public override void OnDisable()
    {
        base.OnDisable();
        // Removing a handler that was never added, as with an unfinished building, leaves the
        // event unchanged.
        m_oObjectOnMapFuncCircularZoneTrigger.m_oCharacterEnterZone -= EnterZone;
        m_oObjectOnMapFuncCircularZoneTrigger.m_oCharacterLeaveZone -= LeaveZone;
		m_oObjectOnMapFuncActiveCondition.m_oOnActiveRefreshWhenChanged -= RefreshActive;
		// Runs after unsubscribing; counts added by this jammer are taken back from victims still
		// inside.
		if (m_bJammerActive)
		{
			m_bJammerActive = false;
			foreach (Character t_oCharacter in m_oObjectOnMapFuncCircularZoneTrigger.GetCharacterInside())
			{
				if (t_oCharacter is Victim)
				{
					(t_oCharacter as Victim).m_oVictimCarac.m_bMobilePhoneJammers -= 1;
				}
			}
			m_oFX.SetActive(false);
		}

		m_oObjectOnMapMobilePhoneJammerList.Remove(this);
	}

    public override void OnBuildFinished()
    {
        base.OnBuildFinished();
        m_oObjectOnMapFuncCircularZoneTrigger.m_oCharacterEnterZone += EnterZone;
        m_oObjectOnMapFuncCircularZoneTrigger.m_oCharacterLeaveZone += LeaveZone;
		m_oObjectOnMapFuncActiveCondition.m_oOnActiveRefreshWhenChanged -= RefreshActive;
		m_oObjectOnMapFuncActiveCondition.m_oOnActiveRefreshWhenChanged += RefreshActive;
		// Applies the current state at once. If the jammer is active at build completion, victims
		// already inside get +1.
		RefreshActive();
	}

	public void RefreshActive()
	{
		// Acts only on a change, so each victim gets at most one +1 from this jammer. Two active
		// refreshes in a row change nothing the second time.
		if (m_bJammerActive != m_bIsFunctionActive)
		{
			m_bJammerActive = m_bIsFunctionActive;

			foreach (Character t_oCharacter in m_oObjectOnMapFuncCircularZoneTrigger.GetCharacterInside())
			{
				if (t_oCharacter is Victim)
				{
					if (m_bIsFunctionActive)
					{
						(t_oCharacter as Victim).m_oVictimCarac.m_bMobilePhoneJammers += 1;
					}
					else
					{
						(t_oCharacter as Victim).m_oVictimCarac.m_bMobilePhoneJammers -= 1;
					}
				}
			}

			// The effect's visibility follows the jammer state.
			m_oFX.SetActive(m_bJammerActive);
		}
	}

    public void EnterZone(Character oCharacter, int iX, int iy)
    {
        // Victims that enter while the jammer is inactive are not counted here. RefreshActive
        // counts them later through GetCharacterInside.
        if(oCharacter is Victim && m_bJammerActive)
        {
            (oCharacter as Victim).m_oVictimCarac.m_bMobilePhoneJammers += 1;
        }
    }

    public void LeaveZone(Character oCharacter, int iX, int iy)
    {
        // Mirrors EnterZone, so a victim counted on entry is uncounted on leaving while the jammer
        // is active.
        if (oCharacter is Victim && m_bJammerActive)
        {
            (oCharacter as Victim).m_oVictimCarac.m_bMobilePhoneJammers -= 1;
        }
    }

    void ShowOtherJammerZones()
    {
        foreach (ObjectOnMapMobilePhoneJammer t_oJammer in m_oObjectOnMapMobilePhoneJammerList)
        {
            // This jammer's own zone is skipped.
            if (t_oJammer != this)
            {
                t_oJammer.m_oObjectOnMapFuncCircularZoneTrigger.ShowDisplayZone();
            }
        }
    }

    void HideOtherJammerZones()
    {
        foreach (ObjectOnMapMobilePhoneJammer t_oJammer in m_oObjectOnMapMobilePhoneJammerList)
        {
            if (t_oJammer != this)
            {
                t_oJammer.m_oObjectOnMapFuncCircularZoneTrigger.HideDisplayZone();
            }
        }
    }

    public override void OnSelected()
    {
        base.OnSelected();
        ShowOtherJammerZones();
    }

    public override void OnUnselected()
    {
        base.OnUnselected();
        HideOtherJammerZones();
    }

    public override void ShowGUIHelperOnSetting()
    {
        base.ShowGUIHelperOnSetting();
        ShowOtherJammerZones();
    }

    public override void HideGUIHelperOnSetting()
    {
        base.HideGUIHelperOnSetting();
        HideOtherJammerZones();
    }
}
