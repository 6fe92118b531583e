/*
 * Recipes pair the items consumed with the items produced, and queue entries track recipe index,
 * progress and repeat count.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

[System.Serializable]
public class CraftReceipe
{
    public CraftList m_fCraftNeed; 
    public CraftList m_fCraftProduce;
}

[System.Serializable]
public class CraftQueue
{
    public int m_iCraftReceipeIndex;
    public float m_fCompletion;
    public bool m_bAtLeast;
    public int m_iNbCopy = 1;
}
