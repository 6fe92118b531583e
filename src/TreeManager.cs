/*
 * Specialises the growing manager for trees. Every spawn is a tree, and children inherit the
 * mother's species and evil state. A static tree animation flag is switched off for the duration
 * of each spawn.
 */
using UnityEngine;

public class TreeManager : ThingsGrowingManager<ObjectOnMapTree> 
{ 

    #region Attribut

    public static TreeManager m_sTreeManager;

    public bool m_bEvilTreeHasAttacked;

    #endregion

    #region Constructor

    void Awake()
    {
        // Singleton reference, reset to null in OnDestroy.
        m_sTreeManager = this;

        m_bEvilTreeHasAttacked = false;
    }

    private void OnDestroy()
    {
        m_sTreeManager = null;
    }

    #endregion

    #region Interface

    public override ObjectOnMapType GetGrowingType()
    {
        return (ObjectOnMapType.TREE);
    }

    public override ObjectOnMapType GetGrowingType(ObjectOnMapTree oObjectOnMapMother)
    {
        return (ObjectOnMapType.TREE);
    }

    public override void CopyGrowingType(ObjectOnMapTree oObjectOnMapMother, ObjectOnMapTree oObjectOnMapChild)
    {
        oObjectOnMapChild.m_eTreeTypeSpecies = oObjectOnMapMother.m_eTreeTypeSpecies;
        // The mother's evil flag is passed to the child's random generation.
        oObjectOnMapChild.GenerateRandom(oObjectOnMapMother.IsEvil(), 0.01f, 0.2f);
    }

    public override void BeginGrowing(ObjectOnMapTree oObjectOnMapChild)
    {
        oObjectOnMapChild.StartGrowChildAnim();
    }

    #endregion

    public override void BeginSpawnYoung()
    {
        // Off before the child is placed and starts growing, then back on in EndSpawnYoung,
        // bracketing every spawn.
        ObjectOnMapTree.m_sbAnimTreeOnChange = false;
    }

    public override void EndSpawnYoung()
    {
        ObjectOnMapTree.m_sbAnimTreeOnChange = true;
    }
}
