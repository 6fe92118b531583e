/*
 * Door that swaps between four child objects, closed and open for each orientation, instead of
 * animating; RefreshDisplay recomputes the orientation from neighbouring walls and shows exactly
 * one of them.
 */
using UnityEngine;

public class ObjectOnMapDoorOpening : ObjectOnMapDoor
{

    public override void OnEnable()
    {
        base.OnEnable();
        m_oDoorVertical.SetActive(false);
        m_oDoorHorizontal.SetActive(true);
        m_oDoorVerticalOpen.SetActive(false);
        m_oDoorHorizontalOpen.SetActive(false);

        m_oFuncSpritee = GetComponent<ObjectOnMapFuncSpriteBuild>();
        // Starts in the horizontal closed state, matching the object activated just above.
        m_oFuncSpritee.m_oCurrentSpriteList = new tk2dSprite[]{m_oDoorHorizontal.GetComponent<tk2dSprite>()};
    }
    public override void RefreshDisplay()
    {
        m_oDoorVertical.SetActive(false);
        m_oDoorHorizontal.SetActive(false);
        m_oDoorVerticalOpen.SetActive(false);
        m_oDoorHorizontalOpen.SetActive(false);
        UpdateIsHorizontal();
        // A locked door always shows closed, even when its close value is 0; e.g. horizontal,
        // value 0, unlocked shows m_oDoorHorizontalOpen, but locked shows m_oDoorHorizontal.
        bool bIsDoorOpeneneADisplay = m_fDoorClose == 0f && !m_bIsLock;
        if (m_bDoorHorizontal)
        {
            m_oDoorVertical.SetActive(false);
            m_oDoorHorizontal.SetActive(!bIsDoorOpeneneADisplay);
            m_oDoorVerticalOpen.SetActive(false);
            m_oDoorHorizontalOpen.SetActive(bIsDoorOpeneneADisplay);

            // The sprite list always points at the closed sprite of the current orientation, even
            // while the open object is shown.
            m_oFuncSpritee.m_oCurrentSpriteList = new tk2dSprite[] { m_oDoorHorizontal.GetComponent<tk2dSprite>() };
        }
        else
        {
            m_oDoorVertical.SetActive(!bIsDoorOpeneneADisplay);
            m_oDoorHorizontal.SetActive(false);
            m_oDoorVerticalOpen.SetActive(bIsDoorOpeneneADisplay);
            m_oDoorHorizontalOpen.SetActive(false);

            m_oFuncSpritee.m_oCurrentSpriteList = new tk2dSprite[] { m_oDoorVertical.GetComponent<tk2dSprite>() };
        }

        // The lock object is shown only for a LOCKABLE_DOOR that is locked; every other type hides
        // it.
        if (m_oDoorType == DoorType.LOCKABLE_DOOR)
        {
            if (m_bIsLock)
            {
                m_oDoorLock.SetActive(true);
            }
            else
            {
                m_oDoorLock.SetActive(false);
            }
        }
        else
        {
            m_oDoorLock.SetActive(false) ;
        }
    }

    public GameObject m_oDoorVertical;
    public GameObject m_oDoorHorizontal;
    public GameObject m_oDoorVerticalOpen;
    public GameObject m_oDoorHorizontalOpen;
}
