/*
 * Puts a character into and out of poses on map objects: lying on the ground, sleeping in a bed,
 * sitting on a chair and walking on a treadmill. Each Set method has a Remove counterpart that
 * flips the same display components back, so calls must come in Set/Remove pairs for the character
 * to look normal again. Private helpers toggle the shadow, body balancing, head Balance script and
 * sprite depth updates on the character's display children. When one of these is missing they call
 * Error.Assert and carry on with the remaining steps instead of throwing.
 */
using UnityEngine;

public class CharacterOnThings
{
    /// <summary>
    /// Rotation shared by every ground sleeper and applied to the display root; only the z
    /// component is non-zero.
    /// </summary>
    private static Quaternion m_vRotationOnGround = Quaternion.EulerRotation(0.0f, 0, 80);

    public static void SetOnGroundSleeping(Character oCharacter)
    {
        SetCharacterSleep(oCharacter, true);

        // Slightly rotate the character.
        oCharacter.m_oCharacterDisplay.m_oRoot.transform.rotation = m_vRotationOnGround;
    }

    public static void RemoveOnGroundSleeping(Character oCharacter)
    {
        SetCharacterSleep(oCharacter, false);

        // Cancel rotation
        oCharacter.m_oCharacterDisplay.m_oRoot.transform.rotation = Quaternion.identity;
    }

    /// <summary>
    /// Uses the first active entry of m_oHeadPos. If no entry is active, the character is neither
    /// rotated nor moved, but is still hidden and put to sleep.
    /// </summary>
    static public void SetOnThings(Character oCharacter, ObjectOnMapMonsterBed oBed, bool bSeeBodyWhenSleep)
    {
        // Get head pos.
        foreach (GameObject oHead in oBed.m_oHeadPos)
        {
            if (oHead.activeInHierarchy)
            {
                oCharacter.transform.rotation = oHead.transform.rotation;

                // Target is the head anchor plus the offset from the character's head to its root,
                // so the head lands on the anchor. Example: anchor (5,2,0), root (1,1,0), head
                // (1,2,0) give offset (0,-1,0), target (5,1,0), head at (5,2,0).
                oCharacter.m_oCharacterMove.Teleport(oHead.transform.position + (oCharacter.gameObject.transform.position - oCharacter.m_oCharacterDisplay.m_oHead.transform.position));

                break;
            }
           
        }

        // Hide body
        if (bSeeBodyWhenSleep == false)
        {
            oCharacter.m_oCharacterDisplay.m_oBody.GetComponent<MeshRenderer>().enabled = false;
        }

        SetCharacterSleep(oCharacter, true);
    }


    /// <summary>
    /// Rotation goes back to identity and the position is left where the bed put it.
    /// bSeeBodyWhenSleep must match the value given to SetOnThings, or the body renderer stays
    /// disabled.
    /// </summary>
    static public void RemoveOnThings(Character oCharacter, ObjectOnMapMonsterBed oBed, bool bSeeBodyWhenSleep)
    {
        oCharacter.gameObject.transform.rotation = Quaternion.identity;

        if (bSeeBodyWhenSleep == false)
        {
            oCharacter.m_oCharacterDisplay.m_oBody.GetComponent<MeshRenderer>().enabled = true;
        }

        SetCharacterSleep(oCharacter, false);
    }



    /// <summary>
    /// bActive true means asleep: shadow off, body balancing off, head told it is sleeping. False
    /// reverses all three steps.
    /// </summary>
    private static void SetCharacterSleep(Character oCharacter, bool bActive)
    {
        if (oCharacter.m_oCharacterDisplay.m_oShadow != null)
        {
            oCharacter.m_oCharacterDisplay.m_oShadow.gameObject.SetActive(!bActive);
        }
        else
        {
            Error.Assert(false);
        }

        // Disable body balancing.
        CharacterBalancing bbalance = oCharacter.m_oCharacterDisplay.m_oBody.GetComponent<CharacterBalancing>();
        if (bbalance != null)
        {
            bbalance.enabled = !bActive;
        }
        else
        {
            Error.Assert(false);
        }

        // Inform head of sleep state.
        Balance oScript = oCharacter.m_oCharacterDisplay.m_oHead.GetComponent<Balance>();
        if (oScript != null)
        {
            oScript.SetSleeping(bActive);
        }
        else
        {
            Error.Assert(false);
        }
    }


    /// <summary>
    /// The sit config is indexed by the chair's grid rotation angle, so m_oSitPosition needs one
    /// entry per angle value. Body local position is zeroed before the teleport so the body root
    /// sits exactly on the config's point.
    /// </summary>
    static public void SetOnThings(Character oCharacter, ObjectOnMapChair oChair)
    {
        SitConfig oConfig = oChair.m_oSitPosition[(int)oChair.GetComponent<ObjectOnMapFuncGridRotate>().m_eAngle];

        // False disables depth updates, both balancing scripts and, depending on the config, the
        // body renderer and shadow.
        SetCharacterForChair(oChair, oCharacter, false);

        oCharacter.m_oCharacterDisplay.m_oBody.transform.localPosition = Vector3.zero;
        oCharacter.m_oCharacterMove.Teleport(oConfig.m_oBodyRootPosition.transform.position);
        oCharacter.m_oCharacterDisplay.m_oBody.transform.localRotation = Quaternion.Euler(0, 0, oConfig.m_fBodyRootRotationZ);
        oCharacter.m_oCharacterDisplay.m_oHead.transform.localRotation = Quaternion.Euler(0, 0, oConfig.m_fHeadRotationZ);
    }


    static public void RemoveOnThings(Character oCharacter, ObjectOnMapChair oChair)
    {
        // Re-reads the config from the chair's current angle. If the chair was rotated while
        // occupied, that config's m_bSeeBody and m_bShadow decide what gets re-enabled.
        SetCharacterForChair(oChair, oCharacter, true);

        oCharacter.m_oCharacterDisplay.m_oBody.transform.localRotation = Quaternion.Euler(0, 0, 0);
        oCharacter.m_oCharacterDisplay.m_oHead.transform.localRotation = Quaternion.Euler(0, 0, 0);
    }


    /// <summary>
    /// Here bActive true means the normal standing state, the opposite of SetCharacterSleep.
    /// </summary>
    private static void SetCharacterForChair(ObjectOnMapChair oChair, Character oCharacter, bool bActive)
    {
        SitConfig oConfig = oChair.m_oSitPosition[(int)oChair.GetComponent<ObjectOnMapFuncGridRotate>().m_eAngle];

        // Disable body depth update, to avoid display bug while sitting.
        SpriteDepthMoving oSpriteDepthMoving = oCharacter.m_oCharacterDisplay.m_oBody.GetComponent<SpriteDepthMoving>();
        if (oSpriteDepthMoving != null)
        {
            oSpriteDepthMoving.m_bUpdateDepth = bActive;
            oSpriteDepthMoving.enabled = bActive; 
        }
        else
        {
            Error.Assert(false);
        }

        // Disable body balancing.
        CharacterBalancing oCharacterBalancing = oCharacter.m_oCharacterDisplay.m_oBody.GetComponent<CharacterBalancing>();
        if (oCharacterBalancing != null)
        {
            oCharacterBalancing.enabled = bActive;
        }
        else
        {
            Error.Assert(false);
        }

        // Disable Head balancing.
        Balance oHeadBalancing = oCharacter.m_oCharacterDisplay.m_oHead.GetComponent<Balance>();
        if (oHeadBalancing != null)
        {
            oHeadBalancing.enabled = bActive;
        }
        else
        {
            Error.Assert(false);
        }

        // Hide body if it should not be seen while sitting.
        if (oConfig.m_bSeeBody == false)
        {
            MeshRenderer oMeshRenderer = oCharacter.m_oCharacterDisplay.m_oBody.GetComponent<MeshRenderer>();
            if (oMeshRenderer != null)
            {
                oMeshRenderer.enabled = bActive;
            }
        }

        if(oCharacter.m_oCharacterDisplay.m_oShadow != null)
        {
            // The shadow is only switched when the config says it has none. Otherwise its state is
            // left untouched in both directions.
            if(oConfig.m_bShadow == false)
            {
                oCharacter.m_oCharacterDisplay.m_oShadow.gameObject.SetActive(bActive);
            }
        }
        else
        {
            Error.Assert(false);
        }
    }


    // ************************************************************************************
    // TREADMILL
    // ************************************************************************************
    static public void SetOnTreadmill(Character oCharacter, ObjectOnMapFuncEnergyGeneratorFromWalking oTreadMill)
    {
        // Depth updating goes off while the body is pushed to local z -1. RemoveOnTreadmills puts
        // it back at zero.
        InitOnTreadMill(oCharacter, false);

        WorkingPosition oWorkingPosition = oTreadMill.GetComponentInChildren<WorkingPosition>();

        oCharacter.m_oCharacterDisplay.m_oBody.transform.localPosition = new Vector3(0.0f, 0.0f, -1.0f);



        CharacterBalancing oCharacterBalancing = oCharacter.m_oCharacterDisplay.m_oBody.GetComponent<CharacterBalancing>();

    }


    static public void RemoveOnTreadmills(Character oCharacter, ObjectOnMapFuncEnergyGeneratorFromWalking oTreadMill)
    {
        InitOnTreadMill(oCharacter, true);

        oCharacter.m_oCharacterDisplay.m_oBody.transform.localPosition = Vector3.zero;
    }


    /// <summary>
    /// bActive false means on the treadmill: depth updating off and balancing forced on. This
    /// differs from chair and sleep, which disable balancing instead.
    /// </summary>
    private static void InitOnTreadMill(Character oCharacter, bool bActive)
    {
        // Disable body depth update, to avoid display bug while walking.
        SpriteDepthMoving oSpriteDepthMoving = oCharacter.m_oCharacterDisplay.m_oBody.GetComponent<SpriteDepthMoving>();
        if (oSpriteDepthMoving != null)
        {
            oSpriteDepthMoving.m_bUpdateDepth = bActive;
            oSpriteDepthMoving.enabled = bActive;
        }
        else
        {
            Error.Assert(false);
        }

        // Force body balancing.
        CharacterBalancing oCharacterBalancing = oCharacter.m_oCharacterDisplay.m_oBody.GetComponent<CharacterBalancing>();
        if (oCharacterBalancing != null)
        {
            oCharacterBalancing.m_bForceBalancing = !bActive;
        }
        else
        {
            Error.Assert(false);
        }
    }
}
