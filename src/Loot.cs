/*
 * Loot pairs a serialized probability with a craft list. LootProba builds its craft list from an
 * object type and a count when it is constructed.
 */
using System;
using UnityEngine;

[Serializable]
public class Loot
{
    public float m_fProbability;
    public CraftList m_eLootType;
}

public class LootProba
{
    public float m_fProbability;
    public CraftList m_oCraftLoot;

    public LootProba(float fProbPercent, int iNbLoot, ObjectOnMapType oLootType)
    {
        m_fProbability = fProbPercent;
        m_oCraftLoot = new CraftList(oLootType, iNbLoot);
    }
}
