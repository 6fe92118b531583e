/*
 * Base class for map builders, where Init runs the subclass's GenerateMap.
 */
using UnityEngine;

public abstract class MapGenerator : MonoBehaviour
{
    public GridMap m_oGridMap;

    public virtual void Init()
    {
        GenerateMap();
    }

    public abstract void GenerateMap();
}
