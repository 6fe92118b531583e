/*
 * Keeps a scene-wide list of character groups, each with an optional leader and a formation that
 * places members relative to that leader. Each frame, the singleton's Update walks the list, and
 * each group's formation refreshes the leader's heading. GetcharacterPosInGroup then uses that
 * heading to turn a member's slot into a world position, pulled back along a grid ray. Joining and
 * leaving go through GroupAI, which keeps in step each character's m_oGroupAIBelonging, the member
 * set, the formation slots and the leader's speed multiplier, and drops a group from the list once
 * it is empty. Saving writes characters as unique IDs. Loading must run GetData and then
 * AfterLoad, which resolves those IDs back into characters.
 */
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

public class CharacterAIGroup : Singleton<CharacterAIGroup> , ISaveLoad
{
    /// <summary>
    /// Speed multiplier given to the leader while the group has at least two members; 1.0 restores
    /// it.
    /// </summary>
    private const float F_LEADER_SPEED_REDUCE = 0.75f;
    public List<GroupAI> m_oGroupAIList = new List<GroupAI>();

	void Update ()
    {
        foreach(GroupAI oGroupAI in m_oGroupAIList)
        {
            oGroupAI.Update();
        }
	}

    /// <summary>
    /// Serialises every group as one object in the "AllGroupAI" array, in list order.
    /// </summary>
    public virtual void AddData(JObject oData)
    {
        JArray AllGroupAI = new JArray();
        oData.Add("AllGroupAI", AllGroupAI);
        foreach(GroupAI oGroupAI in m_oGroupAIList)
        {
            JObject GroupAIObj = new JObject();
            oGroupAI.AddData(GroupAIObj);
            AllGroupAI.Add(GroupAIObj);
        }
    }
    /// <summary>
    /// Rebuilds the list from scratch. Each saved entry gets a new GroupAI through CreateGoupAI,
    /// which registers it in the list. Its character references are only recorded here, to be
    /// turned into characters by AfterLoad.
    /// </summary>
    public virtual void GetData(JObject oData)
    {
        m_oGroupAIList.Clear();
        JToken GroupAIToken;
        if (oData.TryGetValue("AllGroupAI", out GroupAIToken))
        {
            JArray AllGroupAI = GroupAIToken as JArray;
            for (int i = 0; i < AllGroupAI.Count; ++i)
            {
                GroupAI oGroupAI = CreateGoupAI();
                oGroupAI.GetData(AllGroupAI[i] as JObject);
            }
        }
    }
    /// <summary>
    /// Second load phase; it must run after GetData has recorded the references, since ResolveRef
    /// re-adds members and sets leaders from them.
    /// </summary>
    public virtual void AfterLoad()
    {
        foreach(var AI in m_oGroupAIList)
        {
            AI.ResolveRef();
        }
    }

    /// <summary>
    /// Does nothing for a character with no group. The emptiness check uses the local copy because
    /// RemoveCharacterAI clears the character's m_oGroupAIBelonging.
    /// </summary>
    public void RemoveFromGroup(CharacterAI oCharacterAI)
    {
        if (oCharacterAI.m_oGroupAIBelonging != null)
        {
            GroupAI oGroupAI = oCharacterAI.m_oGroupAIBelonging;
            oGroupAI.RemoveCharacterAI(oCharacterAI);
            if (oGroupAI.m_oCharacterAIInGroup.Count == 0)
            {
                m_oGroupAIList.Remove(oGroupAI);
            }
        }
    }

    /// <summary>
    /// New groups are registered at once, so they are updated and saved from then on.
    /// </summary>
    public GroupAI CreateGoupAI()
    {
        GroupAI oGroupAI = new GroupAI();
        m_oGroupAIList.Add(oGroupAI);
        return oGroupAI;
    }

    /// <summary>
    /// One group of characters: a member set, an optional leader the others follow, and a formation
    /// created on the first positioned join.
    /// </summary>
    public class GroupAI
    {
        public CharacterAI m_oFormationLeader = null; // Suit ce leader
        public GroupFormation m_oGroupFormation = null;
        public HashSet<CharacterAI> m_oCharacterAIInGroup = new HashSet<CharacterAI>(); // Attention groupe dynamique, peut être invalide dans update en fonction de la dynamique de groupe
        /// <summary>
        /// Gives the character a formation slot before joining. The slot is stored in the
        /// formation's dictionary with Add, so a character that already has a slot there makes it
        /// throw.
        /// </summary>
        public void AddCharacterAI(CharacterAI oCharacterAI, Vector3 vPositionInGroup)
        {
            if (m_oGroupFormation == null)
                m_oGroupFormation = new GroupFormation();
            m_oGroupFormation.AddcharacterAI(oCharacterAI, vPositionInGroup);
            AddCharacterAI(oCharacterAI);
        }
        /// <summary>
        /// Leaving the previous group first keeps a character in at most one group. Once a second
        /// member is present the leader is slowed, which needs m_oFormationLeader to be set at that
        /// point.
        /// </summary>
        public void AddCharacterAI(CharacterAI oCharacterAI)
        {
            if (oCharacterAI.m_oGroupAIBelonging != null)
            {
                // Retire de l'ancien groupe
                CharacterAIGroup.m_sInstance.RemoveFromGroup(oCharacterAI);
            }

            // Add
            m_oCharacterAIInGroup.Add(oCharacterAI);
            oCharacterAI.m_oGroupAIBelonging = this;
            if (m_oCharacterAIInGroup.Count > 1)
            {
                SlowLeaderSpeed(m_oFormationLeader);
            }
        }
        /// <summary>
        /// Works on the character's current group rather than on this instance; only the slot
        /// removal uses this group's formation. If the leaving character was leader, its speed is
        /// restored before the role is cleared.
        /// </summary>
        public void RemoveCharacterAI(CharacterAI oCharacterAI)
        {
            oCharacterAI.m_oGroupAIBelonging.m_oCharacterAIInGroup.Remove(oCharacterAI);
            if (oCharacterAI.m_oGroupAIBelonging.m_oFormationLeader == oCharacterAI)
            {
                oCharacterAI.m_oGroupAIBelonging.ResetSpeed(oCharacterAI);
                oCharacterAI.m_oGroupAIBelonging.m_oFormationLeader = null;
            }
            // Last member gone: the group leaves the singleton list.
            if (oCharacterAI.m_oGroupAIBelonging.m_oCharacterAIInGroup.Count == 0)
            {
                oCharacterAI.m_oGroupAIBelonging.SetLeader(null);
                CharacterAIGroup.m_sInstance.m_oGroupAIList.Remove(oCharacterAI.m_oGroupAIBelonging);
                oCharacterAI.m_oGroupAIBelonging = null;
            }
            else
            {
                // The leader left, so the remaining member nearest to it by squared distance
                // becomes leader and receives its missions. Example: leaving at (0,0), members at
                // (3,4) and (1,1) give 25 and 2, so (1,1) is chosen. On a tie the first one
                // enumerated wins, because the test is strict.
                if (oCharacterAI.m_oGroupAIBelonging.m_oFormationLeader == null)
                {
                    float fMinDist = float.MaxValue;
                    CharacterAI oClosestAI = null;
                    foreach (CharacterAI AI in oCharacterAI.m_oGroupAIBelonging.m_oCharacterAIInGroup)
                    {
                        float fDist = Vector3.SqrMagnitude(oCharacterAI.transform.position - AI.transform.position);
                        if (fDist < fMinDist)
                        {
                            fMinDist = fDist;
                            oClosestAI = AI;
                        }
                    }
                    oCharacterAI.m_oGroupAIBelonging.SetLeader(oClosestAI);
                    TransfertMission(oCharacterAI, oClosestAI);

                }
                else
                {
                    // Otherwise the leaving character's task pool calls TransferMission with the
                    // leader's pool as source.
                    TransfertMission(oCharacterAI.m_oGroupAIBelonging.m_oFormationLeader, oCharacterAI);
                }
            }
            if (m_oGroupFormation != null)
            {
                m_oGroupFormation.RemovecharacterAI(oCharacterAI);
            }
            oCharacterAI.m_oGroupAIBelonging = null;
        }

        /// <summary>
        /// Calls TransferMission on the receiving character's task pool, with the source
        /// character's pool as argument.
        /// </summary>
        public void TransfertMission(CharacterAI SourceAI, CharacterAI oNewAI)
        {
            oNewAI.m_oTaskPool.TransferMission(SourceAI.m_oTaskPool);
        }
        /// <summary>
        /// Restores the outgoing leader's speed before switching, then slows the new one only if
        /// the group has more than one member, so a lone member keeps full speed.
        /// </summary>
        public void SetLeader(CharacterAI oCharacterAI)
        {
            if (m_oFormationLeader != null)
            {
                ResetSpeed(m_oFormationLeader);
            }
            m_oFormationLeader = oCharacterAI;
            if (m_oCharacterAIInGroup.Count > 1)
            {
                SlowLeaderSpeed(m_oFormationLeader);
            }
        }

        /// <summary>
        /// Both speed helpers write to m_oFormationLeader; the argument is not read.
        /// </summary>
        public void SlowLeaderSpeed(CharacterAI oCharacterAI)
        {
            m_oFormationLeader.m_oCharacterMove.m_fLeaderModifSpeed = F_LEADER_SPEED_REDUCE;
        }
        public void ResetSpeed(CharacterAI oCharacterAI)
        {
            m_oFormationLeader.m_oCharacterMove.m_fLeaderModifSpeed = 1.0f;
        }

        public void Update()
        {
            if (m_oGroupFormation != null)
                m_oGroupFormation.Update(this);
        }

        #region Save/load
        /// <summary>
        /// Members and leader are stored as unique IDs, and a missing leader is written as the
        /// "_null_" string. The formation object is written only when one exists.
        /// </summary>
        public virtual void AddData(JObject oData)
        {
            JArray CharacterAIInGroup = new JArray();
            oData.Add("CharacterAIInGroup", CharacterAIInGroup);
            foreach(var AI in m_oCharacterAIInGroup)
            {
                JObject CharacterData = new JObject();
                CharacterData["CharacterAI"] = AI.m_oCharacter.sUniqueID;
                CharacterAIInGroup.Add(CharacterData);
            }
            if (m_oFormationLeader != null)
            {
                oData["m_oFormationLeader"] = m_oFormationLeader.m_oCharacter.sUniqueID;
            }
            else
            {
                oData["m_oFormationLeader"] = "_null_";
            }
            if (m_oGroupFormation != null)
            {
                JObject oFormationData = new JObject();
                m_oGroupFormation.AddData(oFormationData);
                oData.Add("oGroupFormation", oFormationData);
            }
        }

        /// <summary>
        /// Only records ID references against this object through ReadRefTokenTemp; members, leader
        /// and formation slots become characters in ResolveRef.
        /// </summary>
        public virtual void GetData(JObject oData)
        {
            m_oCharacterAIInGroup.Clear();
            JToken CharacterAIInGroupToken;
            if (oData.TryGetValue("CharacterAIInGroup", out CharacterAIInGroupToken))
            {
                JArray CharacterAIInGroupTokenArray = oData["CharacterAIInGroup"] as JArray;
                for (int i = 0; i < CharacterAIInGroupTokenArray.Count; ++i)
                {
                    JObject CharacterAIInGroupTokenObj = CharacterAIInGroupTokenArray[i] as JObject;
                    Character.m_sCharacterResolve.ReadRefTokenTemp(this, CharacterAIInGroupTokenObj, "CharacterAI");
                }
            }

            Character.m_sCharacterResolve.ReadRefTokenTemp(this, oData, "m_oFormationLeader");

            JToken oGroupFormationToken;
            if (oData.TryGetValue("oGroupFormation", out oGroupFormationToken))
            {
                JObject oGroupFormationData = oGroupFormationToken as JObject;
                if (m_oGroupFormation == null)
                    m_oGroupFormation = new GroupFormation();
                m_oGroupFormation.GetData(oGroupFormationData);
            }

        }
        /// <summary>
        /// The leader is resolved before members are re-added, so that SlowLeaderSpeed, triggered
        /// by AddCharacterAI when the second member joins, has a leader to act on. If no leader
        /// resolves, m_oFormationLeader keeps its current value.
        /// </summary>
        public virtual void ResolveRef()
        {
            {
                Character oFormationLeader = null;
                Character.m_sCharacterResolve.ResolveOnObject(this, "m_oFormationLeader", ref oFormationLeader);
                if (oFormationLeader != null)
                {
                    m_oFormationLeader = oFormationLeader.m_oCharaterAI;
                }
            }
            {
               List<Character> oAIList = new List<Character>();
                Character.m_sCharacterResolve.ResolveList(this, "CharacterAI", ref oAIList);
                foreach (Character oCharacter in oAIList)
                {
                    AddCharacterAI(oCharacter.m_oCharaterAI);
                }
            }
            if (m_oGroupFormation != null)
            {
                m_oGroupFormation.ResolveRef();
            }
        }

        #endregion
    }

    /// <summary>
    /// Per-group layout: one slot per character in leader-relative local units, and a heading taken
    /// from the leader's movement.
    /// </summary>
    public class GroupFormation
    {
        /// <summary>
        /// Compared with a squared distance; since 1 squared is 1, the leader must move more than 1
        /// unit for the heading to change.
        /// </summary>
        private const float F_SAME_POSITION_MARGIN = 1.0f;
        public Vector3 m_vGroupLeaderWorldPos;
        public Vector3 vDirection,vOrthoDirection;
        // Positions dans le groupe
        public Dictionary<CharacterAI, Vector3> m_oCharacterAIGroupPos = new Dictionary<CharacterAI, Vector3>();
        /// <summary>
        /// Positions read by GetData, held until ResolveRef can pair them with resolved characters.
        /// </summary>
        private List<Vector3> m_oPosListGetDataTemp = new List<Vector3>();
        public void AddcharacterAI(CharacterAI oCharacterAI, Vector3 vPosition)
        {
            m_oCharacterAIGroupPos.Add(oCharacterAI, vPosition);
        }
        public void RemovecharacterAI(CharacterAI oCharacterAI)
        {
            m_oCharacterAIGroupPos.Remove(oCharacterAI);
        }
        /// <summary>
        /// Indexer assignment adds or overwrites, unlike AddcharacterAI, which throws on a
        /// character already present.
        /// </summary>
        public void SetCharacterPosition(CharacterAI oCharacterAI, Vector3 vPosition)
        {
            m_oCharacterAIGroupPos[oCharacterAI] = vPosition;
        }
        /// <summary>
        /// Heading is recomputed only after the leader moves past the margin, so small jitter keeps
        /// the old direction. It is flattened to the XY plane, and the ortho vector is the heading
        /// turned 90 degrees counter-clockwise. Example: a leader moving from (0,0) to (2,0) gives
        /// direction (1,0,0) and ortho (0,1,0); a move to (0.5,0) changes nothing, since 0.25 is
        /// under 1.
        /// </summary>
        public void Update(GroupAI oGroupAI)
        {
            if (oGroupAI.m_oFormationLeader != null)
            {
                if (Vector3.SqrMagnitude(oGroupAI.m_oFormationLeader.transform.position - m_vGroupLeaderWorldPos) > GroupFormation.F_SAME_POSITION_MARGIN)
                {
                    vDirection = oGroupAI.m_oFormationLeader.transform.position - m_vGroupLeaderWorldPos;
                    vDirection.z = 0.0f;
                    vDirection.Normalize();
                    vOrthoDirection = new Vector3(-vDirection.y, vDirection.x, 0.0f);
                    m_vGroupLeaderWorldPos = oGroupAI.m_oFormationLeader.transform.position;
                }
            }
        }
        /// <summary>
        /// Maps the slot offset from the leader into the world: local x along the heading, local y
        /// along the ortho vector. Example: leader slot (0,0), member slot (-2,1), heading (0,1)
        /// and ortho (-1,0) give shift (-1,-2); with the leader at (10,5) the target is (9,3). Both
        /// member and leader need a slot, or the dictionary lookup throws. Before the first heading
        /// update the vectors are zero, so the target is the leader's own position.
        /// </summary>
        public Vector3 GetcharacterPosInGroup(CharacterAI oCharacterAI)
        {
            if (oCharacterAI.m_oGroupAIBelonging.m_oFormationLeader != null)
            {
                Vector3 vLeaderLocalPos = m_oCharacterAIGroupPos[oCharacterAI.m_oGroupAIBelonging.m_oFormationLeader];
                Vector3 vLocalPos = m_oCharacterAIGroupPos[oCharacterAI];
                Vector3 vLocalToLeader = vLocalPos - vLeaderLocalPos;
                Vector3 vWorldShift = vLocalToLeader.x * vDirection + vLocalToLeader.y * vOrthoDirection;
                Vector3 vLeaderWorldPos = oCharacterAI.m_oGroupAIBelonging.m_oFormationLeader.transform.position;
                Vector3 vPos = vLeaderWorldPos + vWorldShift;
                // A ray runs from the leader's grid cell to the target cell. If it returns another
                // cell, the target is moved back by the cell difference times the cell size.
                // Example: target cell (9,3), returned (8,3), cell width 1: x drops by 1.
                IntVector2 vEndCase = GridMap.m_sGridMap.GetGridPositionFromWorldPos(vPos);
                IntVector2 vClosestCase = VisibilityCalculator.m_sVisibilityCalculator.Ray(oCharacterAI.m_oGroupAIBelonging.m_oFormationLeader.m_oCharacterMove.m_oGridPos, vEndCase, false);
                if (vClosestCase.Equals(vEndCase))
                {
                    return vPos;
                }
                else
                {
                    vPos.x -= (vEndCase.x - vClosestCase.x) * GridMap.m_sGridMap.m_fCellWidth;
                    vPos.y -= (vEndCase.y - vClosestCase.y) * GridMap.m_sGridMap.m_fCellHeight;
                    return vPos;
                }
            }
            // Without a leader the result is the origin.
            return Vector3.zero;
        }
        #region Save/load
        /// <summary>
        /// Slots are written one object per character, with its unique ID next to the position.
        /// </summary>
        public virtual void AddData(JObject oData)
        {
            oData["m_vGroupLeaderWorldPos"] = JToken.FromObject(m_vGroupLeaderWorldPos);
            oData["vDirection"] = JToken.FromObject(vDirection);
            oData["vOrthoDirection"] = JToken.FromObject(vOrthoDirection);

            JArray FormationGroupAI = new JArray();
            oData.Add("FormationGroupAI", FormationGroupAI);

            foreach(var Pair in m_oCharacterAIGroupPos)
            {
                JObject CharacterAIData = new JObject();
                CharacterAIData["GroupFormationPos"] = JToken.FromObject(Pair.Value);
                CharacterAIData["CharacterAI"] = Pair.Key.m_oCharacter.sUniqueID;
                FormationGroupAI.Add(CharacterAIData);
            }
        }

        /// <summary>
        /// Slot positions go into the buffer in array order while the matching IDs are recorded as
        /// references, so slots only reappear after ResolveRef.
        /// </summary>
        public virtual void GetData(JObject oData)
        {
            oData.GetDataVerif("m_vGroupLeaderWorldPos", ref m_vGroupLeaderWorldPos);
            oData.GetDataVerif("vDirection", ref vDirection);
            oData.GetDataVerif("vOrthoDirection", ref vOrthoDirection);
            m_oCharacterAIGroupPos.Clear();
            m_oPosListGetDataTemp.Clear();
            JToken FormationGroupAIToken;
            if (oData.TryGetValue("FormationGroupAI", out FormationGroupAIToken))
            {
                JArray FormationGroupAIArray = FormationGroupAIToken as JArray;
                for (int i = 0; i < FormationGroupAIArray.Count; ++i)
                {
                    JObject CharacterAIData = FormationGroupAIArray[i] as JObject;
                    Vector3 vPos = new Vector3();
                    CharacterAIData.GetDataVerif("GroupFormationPos", ref vPos);
                    m_oPosListGetDataTemp.Add(vPos);
                    Character.m_sCharacterResolve.ReadRefTokenTemp(this, CharacterAIData, "CharacterAI");
                }
            }
        }
        /// <summary>
        /// Pairs the i-th resolved character with the i-th buffered position, so ResolveList must
        /// return characters in the order GetData read them. The buffer is then emptied.
        /// </summary>
        public virtual void ResolveRef()
        {
            List<Character> oAIList = new List<Character>();
            Character.m_sCharacterResolve.ResolveList(this, "CharacterAI", ref oAIList);
            for (int i = 0; i < oAIList.Count; ++i)
            {
                AddcharacterAI(oAIList[i].m_oCharaterAI, m_oPosListGetDataTemp[i]);
            }
            m_oPosListGetDataTemp.Clear();
        }
        #endregion
    }

}
