/*
 * Runs a tombstone on the map. While placed, it adds spiritual energy to grid cells within
 * m_fRange, and it subtracts the same amount when disabled if the grid still exists. On enable it
 * takes the tombstone row whose sprite IDs contain its sprite, or the first row if none matches.
 * Selecting it opens the tombstone panel for a revive or a dig and subscribes OnActionCompleted to
 * the panel's confirm event. Confirming either revives through the revive data, or charges evilium
 * and draws one weighted loot or monster outcome, and then deactivates the tomb.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

/// <summary>
/// One character outcome of a dig. Its probability is a relative weight summed together with the
/// loot weights, not a normalised chance.
/// </summary>
public class MonsterProba
{
    public float m_fProbability;                    //!< The probability to get this monster back
    public CharacterType m_eCharacterType;          //!< what type of monster is dig back
    /// <summary>
    /// Passed to SpawnMonster as the task bonus; the field below is passed as the extra fight
    /// level.
    /// </summary>
    public int m_iNbAddTaskBonus;
    public int m_iNbAddFightLevel;
    public bool m_bControlled;                  //!< if true he is controled if false is a hostile enemie

    public MonsterProba(float fProbPercent, CharacterType eCharacterType, int iNbAddTaskBonus = 0, int iNbAddFightLevel = 0, bool bControlled = false)
    {
        m_fProbability = fProbPercent;
        m_eCharacterType = eCharacterType;
        m_iNbAddTaskBonus = iNbAddTaskBonus;
        m_iNbAddFightLevel = iNbAddFightLevel;
        m_bControlled = bControlled;
    }
}

public class ObjectOnMapCemetary : ObjectOnMapEnvironnement
{
    /// <summary>
    /// When the type becomes REVIVE, one of these sprite IDs is picked at random.
    /// </summary>
    public int[] m_oReviveSprite_ToID;
    public enum CemetaryType
    {
        NONE,
        NORMAL,
        REVIVE
    }
    public CemetaryType m_eCemetaryType;
    public DeathReviveManager.ReviveData m_oReviveData;
    /// <summary>
    /// Cells at the tomb's centre receive the max energy, and cells near the edge of m_fRange
    /// receive close to the min.
    /// </summary>
    public float m_fSpiritualEnergyMax;
    public float m_fSpiritualEnergyMin;
    public float m_fRange;

    public TombstoneRow m_oTombStoneRow;

    public override void SetOnMap(Vector3 vPosition)
    {
        base.SetOnMap(vPosition);

        ChangeSpiritual(1.0f);
    }

    public override void OnEnable()
    {
        base.OnEnable();

        bool bFound = false;
        foreach (TombstoneRow rTombStoneRow in TombstoneBase.Instance.Rows)
        {
            // The first row containing this sprite ID wins, and later matching rows are ignored.
            if (rTombStoneRow._Sprite_ID.Contains(this.iSpriteID))
            {
                m_oTombStoneRow = rTombStoneRow;
                SetCemetaryType(CemetaryType.NORMAL);
                bFound = true;
                break;
            }
        }

        // If no row matches, the first row is used, as long as the table is not empty.
        if (!bFound && TombstoneBase.Instance.Rows.Count > 0)
        {
            m_oTombStoneRow = TombstoneBase.Instance.Rows[0];
            SetCemetaryType(CemetaryType.NORMAL);
        }
    }

    public override void OnDisable()
    {
        base.OnDisable();

        if (GridMap.m_sGridMap != null)     // not null == not unloaded
        {
            // Applying factor -1 undoes exactly what SetOnMap added, provided the range and energy
            // values have not changed in between.
            ChangeSpiritual(-1.0f);
        }
    }

    public void ChangeSpiritual(float fFactor)
    {
        // Gives the number of cells to scan on each side. For example, range 3 with both sizes at
        // 1 gives 4, which is a 9x9 square around the tomb.
        int iNb = (int)(m_fRange / System.Math.Min(GridMap.m_sGridMap.m_fCellWidth, GridMap.m_sGridMap.m_fGridHeight)) + 1;

        IntVector2 oGridPos = m_oGridPosition;

        int iBeginX = oGridPos.x - iNb;
        int iEndX = oGridPos.x + iNb;

        int iBeginY = oGridPos.y - iNb;
        int iEndY = oGridPos.y + iNb;

        Vector3 oThisCenter = GridMap.m_sGridMap.GetCenterCell(m_oGridPosition);

        float fRadius2 = m_fRange * m_fRange;

        for (int i = iBeginX; i <= iEndX; i++)
        {
            for (int j = iBeginY; j <= iEndY; j++)
            {
                if (GridMap.m_sGridMap.IsValidGridCoordinate(i, j))
                {
                    // Squared distances are compared with the squared radius, so no square root is
                    // needed.
                    float fD2 = (oThisCenter - GridMap.m_sGridMap.GetCenterCell(new IntVector2(i, j))).sqrMagnitude;

                    if (fD2 < fRadius2)
                    {
                        // The weight is 1 minus d² over r², which falls off with squared distance.
                        // For range 4 and distance 2, the weight is 1 - 4/16 = 0.75, giving min +
                        // 0.75 × (max - min).
                        float fValueAdd = Mathf.Lerp(m_fSpiritualEnergyMin, m_fSpiritualEnergyMax, 1f - (fD2 / fRadius2));

                        GridMap.m_sGridMap.m_oSpiriteEnergy[i, j] += fValueAdd * fFactor;
                    }
                }

            }
        }
    }

    public override void OnSelected()
    {
        base.OnSelected();

        TombstonePanel.m_sTombstonePanel.m_oGUIFollowIngame.SetObjectToFollow(gameObject);

        if (m_eCemetaryType == CemetaryType.REVIVE && m_oReviveData != null)
        {
            TombstonePanel.m_sTombstonePanel.ShowCharacterTombstone(Mathf.RoundToInt(GamePlayDataBase.Instance.I_REVIVE_EVILIUM_COST._ValueF), m_oReviveData.m_i2k2dHeadSpriteID, m_oReviveData.m_sCharacterName);
        }

        if (m_eCemetaryType == CemetaryType.NORMAL)
        {
            TombstonePanel.m_sTombstonePanel.ShowLootTombstone(Mathf.RoundToInt(GamePlayDataBase.Instance.I_DIG_EVILIUM_COST._ValueF));
        }

        // OnUnselected removes this handler again; OnActionCompleted calls OnUnselected first, so
        // the handler is detached before the action runs.
        TombstonePanel.m_sTombstonePanel.m_oTombstoneConfirm += OnActionCompleted;
    }

    public override void OnUnselected()
    {
        base.OnUnselected();

        TombstonePanel.m_sTombstonePanel.m_oTombstoneConfirm -= OnActionCompleted;
        TombstonePanel.m_sTombstonePanel.Hide();
    }

    public void OnActionCompleted()
    {
        OnUnselected();

        SoundManager.m_sSoundManager.PlayGameSound(SoundName.DISMANTEL, gameObject.transform.position);

        FXSystem.m_sFXSystem.StartFX(20, GridMap.m_sGridMap.GetCenterCell(m_oGridPosition));

        if (m_eCemetaryType == CemetaryType.REVIVE && m_oReviveData != null)
        {
            m_oReviveData.OnOkRevive();
        }
        else if (m_eCemetaryType == CemetaryType.NORMAL)
        {
            // The dig cost is subtracted here without comparing it to the current balance.
            Singleton<RulesManager>.m_sInstance.m_iNbEvilium -= Mathf.RoundToInt(GamePlayDataBase.Instance.I_DIG_EVILIUM_COST._ValueF);

            CraftList oCraftLoot = null;
            MonsterProba oMonsterProba = null;
            // Only positive weights count toward the total.
            float fTotal = 0.0f;
            foreach (var it in m_oTombStoneRow._LootInTomb)
            {
                if (it.m_fProbability > 0)
                {
                    fTotal += it.m_fProbability;
                }
            }
            foreach (var it in m_oTombStoneRow._CharacterInTomb)
            {
                if (it.m_fProbability > 0)
                {
                    fTotal += it.m_fProbability;
                }
            }

            float fRand = fTotal * Random.value;

            // Loot entries are walked first, then characters, subtracting each weight until one
            // weight is at least the remainder. With loot weights 2 and 0, a monster weight of 3
            // and a draw of 3.5, loot fails at 3.5, the remainder 1.5 skips the zero-weight entry,
            // and the monster is chosen.
            foreach (var it in m_oTombStoneRow._LootInTomb)
            {
                if (fRand <= it.m_fProbability)
                {
                    oCraftLoot = it.m_oCraftLoot;
                    break;
                }
                fRand -= it.m_fProbability;
            }

            // Characters are only considered when no loot entry was chosen.
            if (oCraftLoot == null)
            {
                foreach (var it in m_oTombStoneRow._CharacterInTomb)
                {
                    if (fRand <= it.m_fProbability)
                    {
                        oMonsterProba = it;
                        break;
                    }
                    fRand -= it.m_fProbability;
                }
            }

            // A chosen loot list that is empty drops nothing, so such an entry acts as an empty
            // tomb.
            if (oCraftLoot != null && !oCraftLoot.IsEmpty())
            {
                Inventory.m_sInventory.Drop(oCraftLoot, m_oGridPosition, 10.0f);
            }

            if (oMonsterProba != null && oMonsterProba.m_eCharacterType != CharacterType.NO_CHARACTER)
            {
                // Team capacity is read before the monster is spawned.
                bool isBaseTeamFull = !Singleton<TeamSlotManager>.m_sInstance.HasFreeSlot();

                var oMonster = CharacterSpawn.m_sCharacterSpawn.SpawnMonster(oMonsterProba.m_eCharacterType, transform.position, oMonsterProba.m_bControlled, oMonsterProba.m_iNbAddTaskBonus, oMonsterProba.m_iNbAddFightLevel);

                var oMonsterAI = oMonster.GetComponent<MonsterAI>();

                // A controlled monster is hired when a team slot is free; otherwise it is released
                // and sent on an escape mission. An uncontrolled monster attacks instead.
                if (oMonsterProba.m_bControlled)
                {
                    if (!isBaseTeamFull)
                    {
                        oMonsterAI.Hire();
                    }
                    else
                    {
                        oMonsterAI.ReleaseControl(false);

                        oMonsterAI.m_oTaskPool.StartMission(typeof(TaskMissionEscapeMap), null);

                        oMonsterAI.SetBehave(AttackerAI.Behave.DEFAULT);
                    }
                }
                else
                {
                    oMonsterAI.SetBehave(AttackerAI.Behave.ENNEMY_MONSTER_ATTACKING);
                }
            }
        }

        // Deactivating runs OnDisable, which removes this tomb's spiritual energy from the grid.
        gameObject.SetActive(false);

    }

    public void SetCemetaryType(CemetaryType eCemetaryType)
    {
        m_eCemetaryType = eCemetaryType;

        // Only REVIVE changes the sprite; the other types keep the current one.
        if (m_eCemetaryType == CemetaryType.REVIVE)
        {
            int iIndex = Random.Range(0, m_oReviveSprite_ToID.Length);
            m_oTreeSprite.SetSprite(m_oReviveSprite_ToID[iIndex]);
        }

    }

    //==================================================
    // load/save
    //==================================================

    public override void AddData(JObject oData)
    {
        base.AddData(oData);

        oData["m_eCemetaryType"] = JToken.FromObject(m_eCemetaryType);

        // The revive data writes its own keys into the same JSON object as the tomb.
        if (m_oReviveData != null) m_oReviveData.AddData(oData);
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);

        oData.GetDataVerif("m_eCemetaryType", ref m_eCemetaryType);

        // Revive data is rebuilt only for REVIVE; for other types the existing m_oReviveData is
        // left untouched.
        if (m_eCemetaryType == CemetaryType.REVIVE)
        {
            m_oReviveData = new DeathReviveManager.ReviveData();
            m_oReviveData.GetData(oData);
            m_oReviveData.m_oCenterObject = gameObject;
        }

        // Re-applying the type on load picks a revive sprite for restored revive tombs.
        SetCemetaryType(m_eCemetaryType);
    }

    public override void ResolveRef()
    {
        base.ResolveRef();

        if (m_oReviveData != null)
        {
            m_oReviveData.ResolveRef();
        }
    }
}
