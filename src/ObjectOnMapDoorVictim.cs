/*
 * Door that becomes the front door as soon as it is built and rings a bell for characters whose AI
 * is not controlled, besides the normal door sound.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectOnMapDoorVictim : ObjectOnMapDoorOpening
{
    public override void OnEnable()
    {
        base.OnEnable();
        m_sObjectOnMapVictimDoorList.Add(this);
    }

    public override void OnDisable()
    {
        // Removed before base OnDisable, whose front-door refresh picks the first listed victim
        // door, so this door cannot be picked again.
        m_sObjectOnMapVictimDoorList.Remove(this);
        base.OnDisable();
    }

    public override void RefreshFrontDoorBuildFinished()
    {
        ObjectOnMapDoor.m_oFrontDoor = this;
    }

    public override void PlayDoorSound(Character oCharacter, bool bOpeninging)
    {
        if (oCharacter.m_oCharaterAI.IsControlled() == false)
        {
            SoundManager.m_sSoundManager.PlayGameSound(m_oSoundDoorBell, GetCenterWorldPos());
        }
        base.PlayDoorSound(oCharacter, bOpeninging);
    }

    public static List<ObjectOnMapDoorVictim> m_sObjectOnMapVictimDoorList = new List<ObjectOnMapDoorVictim>();
    public SoundName m_oSoundDoorBell = SoundName.DOOR_BELL;
}
