/*
 * Runs mushroom growth on top of the shared growing-things manager and exposes itself as a static
 * instance from Awake until OnDestroy. New mushrooms get a random variety, and offspring take
 * their mother's variety.
 */
using UnityEngine;

public class MushRoomManager : ThingsGrowingManager<ObjectOnMapMushroom>
{    
	public static MushRoomManager m_sMushRoomManager;

	// Use this for initialization
    void Awake()
    {
		m_sMushRoomManager = this;
    }

    void OnDestroy()
    {
		m_sMushRoomManager = null;
    }

	public override ObjectOnMapType GetGrowingType()
	{
        // The integer overload of Random.Range excludes its upper bound, so it returns 0, 1 or 2
        // with equal chance; the return after the switch is only there because the switch has no
        // default.
        switch (Random.Range(0,3))
        {
            case 0 :
		        return ObjectOnMapType.MUSH_ROOM_VIOLET;
            case 1:
                return ObjectOnMapType.MUSH_ROOM_DOTTIE;
            case 2:
                return ObjectOnMapType.MUSH_ROOM_TESTIBOULE;
        }

        return ObjectOnMapType.MUSH_ROOM_VIOLET;
	}
    public override ObjectOnMapType GetGrowingType(ObjectOnMapMushroom oObjectOnMapMother)
    {
        return oObjectOnMapMother.GetObjectOnMapType();
    }

    public override void CopyGrowingType(ObjectOnMapMushroom oObjectOnMapMother, ObjectOnMapMushroom oObjectOnMapChild)
    {

    }

	public override void BeginGrowing(ObjectOnMapMushroom oObjectOnMapChild)
	{
		
	}

    public override void BeginSpawnYoung()
    {
        // Switches the static tree-change animation flag off for the length of a spawn pass;
        // EndSpawnYoung switches it back on.
        ObjectOnMapTree.m_sbAnimTreeOnChange = false;
    }

    public override void EndSpawnYoung()
    {
        ObjectOnMapTree.m_sbAnimTreeOnChange = true;
    }
}
