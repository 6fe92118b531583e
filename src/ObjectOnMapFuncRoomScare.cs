/*
 * Applies a trap's scare values to victims: one value to the victims caught in the trap itself and
 * another to the other victims in the same room. Configure reads both values from the TrapsBase
 * row for the attached object's type when the component is enabled. OnBuildFinished caches the
 * child WorkingPosition components and takes the room's grid cell from the first one. GetExtraInfo
 * describes the nonzero values and ScrareVictimInRoom applies them, so OnBuildFinished must have
 * run before the room part of ScrareVictimInRoom can find its room.
 */
using UnityEngine;

public class ObjectOnMapFuncRoomScare : ObjectOnMapFunc
{
    #region IObjectOnMap member
    private IntVector2 m_oRoomPos;
    private WorkingPosition[] m_oWorkingPosition;
    private float m_fScareLevelOnCharacter;
    private float m_fScareLevelOnCharacterInRoom;
    #endregion

    public ObjectOnMapFuncRoomScare()
    {

    }
    public override void OnEnable()
    {
        base.OnEnable();
        Configure();
    }
    public override void OnBuildFinished()
    {
        base.OnBuildFinished();
        m_oWorkingPosition = GetComponentsInChildren<WorkingPosition>();
        // Index 0 needs at least one WorkingPosition child, and that child's grid cell decides
        // which room gets the room-wide scare.
        m_oRoomPos = m_oWorkingPosition[0].GetGridPos();
    }
    public virtual void Configure()
    {
        // With no row for this type, both levels keep their current values (zero on a new
        // component), which turns off every branch in GetExtraInfo and ScrareVictimInRoom.
        if (TrapsBase.Instance.Rows.ContainsKey(GetObjectOnMapAttach().GetObjectOnMapType()))
        {
            m_fScareLevelOnCharacter = TrapsBase.Instance.Rows[GetObjectOnMapAttach().GetObjectOnMapType()]._ScarePointOnCharacter;
            m_fScareLevelOnCharacterInRoom = TrapsBase.Instance.Rows[GetObjectOnMapAttach().GetObjectOnMapType()]._ScarePointInRoomOnActivation;
        }
    }
    public override string GetExtraInfo()
    {
        System.Text.StringBuilder oStringBuilder = new System.Text.StringBuilder();
        oStringBuilder.Append(base.GetExtraInfo());
        if (m_fScareLevelOnCharacterInRoom > 0)
        {
            // The level is rounded before the "+0;-#" format is applied, so 2.6 shows as "+3",
            // followed by the afraid icon.
            oStringBuilder.AppendLine(ScriptLocalization.EXTRA_INFO_SCARE_ROOM.Replace("[SCARE_LEVEL]", Mathf.RoundToInt(m_fScareLevelOnCharacterInRoom).ToString("+0;-#") + MonoExt.GetSpriteRichText("ICON_Afraid")));
        }
        if (m_fScareLevelOnCharacter > 0)
        {
            oStringBuilder.Append(ScriptLocalization.EXTRA_INFO_SCARE_VICTIM.Replace("[SCARE_LEVEL]", Mathf.RoundToInt(m_fScareLevelOnCharacter).ToString("+0;-#") + MonoExt.GetSpriteRichText("ICON_Afraid")));
        }
        return oStringBuilder.ToString();
    }

    public void ScrareVictimInRoom(LocalizeEnum oScareReasonInTrap, LocalizeEnum oScareReasonInRoom, System.Collections.Generic.HashSet<Victim> oVictimInTrap)
    {
        if (m_fScareLevelOnCharacter > 0)
        {
            foreach (Victim oVictim in oVictimInTrap)
            {
                // Distracted victims are skipped, both here and in the room pass below.
                if (!oVictim.m_oVictimVital.m_bDistracted)
                {
                    oVictim.DoScareChange(ScriptLocalization.GUI_VICTIM_SCARED, ScriptLocalization.GeTerm(oScareReasonInTrap), m_fScareLevelOnCharacter);
                }
            }
        }
        if (m_fScareLevelOnCharacterInRoom > 0)
        {
            RoomManager.Room oRoom = RoomManager.m_sRoomManager.GetRoom(m_oRoomPos.x, m_oRoomPos.y);
            foreach (Character oRoomCharacter in oRoom.m_oCharacterInRoom)
            {
                Victim oVictim = oRoomCharacter as Victim;
                if (oVictim != null)
                {
                    // Victims in the trap set never get the room value, even when the trap value
                    // is zero and they received nothing above.
                    if (!oVictimInTrap.Contains(oVictim) && !oVictim.m_oVictimVital.m_bDistracted)
                    {
                        oVictim.DoScareChange(ScriptLocalization.GUI_VICTIM_SCARED, ScriptLocalization.GeTerm(oScareReasonInRoom), m_fScareLevelOnCharacterInRoom);
                    }
                }
            }
        }
    }
}
