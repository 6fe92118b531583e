/*
 * Runs a chair that characters sit on to eat at a table. Once built, it records the cell in front
 * of it through its grid-rotate component. The chair counts as available only while it faces an
 * active, built table, no one sits on it, that table spot's plate is free and the chair is active.
 * The static set m_sAvailabeChair tracks available chairs and is updated by UpdateAvailabe,
 * sitting, leaving and disabling. Sitting takes the table's plate at the front cell and leaving
 * releases it. The sitter is saved by unique ID and relinked in ResolveRef.
 */
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

[System.Serializable]
public class SitConfig
{
    public GameObject m_oBodyRootPosition;
    public float m_fHeadRotationZ;
    public float m_fBodyRootRotationZ;
    public bool m_bShadow;
    public bool m_bSeeBody = true;
}

public class ObjectOnMapChair : ObjectOnMapFurniture
{
    public SitConfig[] m_oSitPosition;

    /// <summary>
    /// Shared by every chair; a chair removes itself from the set when disabled.
    /// </summary>
    static public HashSet<ObjectOnMapChair> m_sAvailabeChair = new HashSet<ObjectOnMapChair>();

    private Character m_oCharacterSitting = null;

    /// <summary>
    /// Set only in OnBuildFinished, so table lookups before completion use the default cell.
    /// </summary>
    private IntVector2 m_vFrontPos;
    private bool m_bIsFacingATable = false;
    private bool m_bPlateTake = false;

    public GameObject[] m_oArrowDirection;

    public override void OnEnable()
    {
        base.OnEnable();

        m_bIsFacingATable = false;
        m_bPlateTake = false;
        m_oCharacterSitting = null;
        ArrowDirection(false);
    }

    public override void OnDisable()
    {
        base.OnDisable();

        if (m_oCharacterSitting != null)
        {
            // A disabled chair first frees its sitter, which also releases the plate.
            CharacterLeaveChair(m_oCharacterSitting);
        }

        m_sAvailabeChair.Remove(this);
    }

    public override void OnBuildFinished()
    {
        base.OnBuildFinished();

        m_vFrontPos = GetComponent<ObjectOnMapFuncGridRotate>().GetPositionInFront();

        UpdateAvailabe();
    }

    public ObjectOnMapTable TableInFront()
    {
        if (GridMap.m_sGridMap == null)
        {
            return null;
        }

        ObjectOnMapTable oTable = GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapTable>(m_vFrontPos);
        if (oTable != null && oTable.m_bIsFunctionActive && oTable.IsBuildFinish())
        {
            return oTable;
        }

        return null;
    }

    public void UpdateIsFacingTable()
    {
        // Updates only the facing flag and leaves the available set unchanged.
        ObjectOnMapTable oTable = TableInFront();

        m_bIsFacingATable = oTable != null;
    }

    public void UpdateAvailabe()
    {
        ObjectOnMapTable oTable = TableInFront();

        m_bIsFacingATable = oTable != null;

        // Having no table counts as a taken plate, so the chair cannot become available without
        // one.
        m_bPlateTake = oTable == null || oTable.IsPlateTake(m_vFrontPos);

        if (IsAvailabeToSit())
        {
            m_sAvailabeChair.Add(this);
        }
        else
        {
            m_sAvailabeChair.Remove(this);
        }
    }

    public bool IsAvailabeToSit()
    {
        return m_bIsFacingATable && m_oCharacterSitting == null && !m_bPlateTake && gameObject.activeInHierarchy;
    }

    public void CharacterToSitOnChair(Character oCharacter)
    {
        // Sitting does not check availability; it simply claims the chair and removes it from the
        // set.
        m_oCharacterSitting = oCharacter;

        CharacterOnThings.SetOnThings(oCharacter, this);
        
        ObjectOnMapTable oTable = TableInFront();
        if (oTable != null)
        {
            oTable.TakePlate(m_vFrontPos);
        }

        m_sAvailabeChair.Remove(this);
    }

    public void CharacterLeaveChair(Character oCharacter)
    {
        Error.Assert(m_oCharacterSitting == oCharacter);

        m_oCharacterSitting = null;
        CharacterOnThings.RemoveOnThings(oCharacter, this);

        ObjectOnMapTable oTable = TableInFront();
        if (oTable != null)
        {
            oTable.ReleasePlate(m_vFrontPos);
        }

        // The chair is re-added only if it is still available, since the table may have gone while
        // someone was sitting.
        if (IsAvailabeToSit())
        {
            m_sAvailabeChair.Add(this);
        }
    }

    public bool IsSiting(Character oCharacter)
    {
        return m_oCharacterSitting == oCharacter;
    }

    public Vector3 PlatePosition()
    {
        ObjectOnMapTable oTable = TableInFront();
        if (oTable != null)
        {
            return oTable.GetPlatePosition(this);
        }

        // Without a table, the plate position falls back to the chair's own position.
        return transform.position;

    }

    public override void OnSelected()
    {
        base.OnSelected();

        ArrowDirection(true);
    }

    public override void OnUnselected()
    {
        base.OnUnselected();

        ArrowDirection(false);
    }

    public override void ShowGUIHelperOnSetting()
    {
        base.ShowGUIHelperOnSetting();

        ArrowDirection(true);
    }

    public override void HideGUIHelperOnSetting()
    {
        base.HideGUIHelperOnSetting();
        ArrowDirection(false);
    }

    void ArrowDirection(bool m_bActive)
    {
        foreach( GameObject m_oArrow in m_oArrowDirection )
        {
            m_oArrow.SetActive(m_bActive);
        }
    }

    //==================================================
    // Load/Store
    //==================================================
    public override void AddData(JObject oData)
    {
        base.AddData(oData);

        if (m_oCharacterSitting != null)
        {
            oData["CharacterSitting"] = m_oCharacterSitting.sUniqueID;
        }
        else
        {
            // "_null_" marks an empty chair in the save.
            oData["CharacterSitting"] = "_null_";
        }
    }
    
    public override void GetData(JObject oData)
    {
        base.GetData(oData);

        // Only the saved token is stored here; ResolveRef links the character once all characters
        // exist.
        Character.m_sCharacterResolve.ReadRefTokenTemp(this, oData, "CharacterSitting");
    }

    public override void ResolveRef()
    {
        base.ResolveRef();

        Character.m_sCharacterResolve.ResolveOnObject(this, "CharacterSitting", ref m_oCharacterSitting);
    }
}
