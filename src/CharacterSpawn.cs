using UnityEngine;

public class CharacterSpawn : MonoBehaviour
{
    public static CharacterSpawn m_sCharacterSpawn;

    //The different pool for the different characters.
    public PoolManager m_oVictimPool;
    public PoolManager m_oMonsterPool;
    public PoolManager m_oHunterPool;
    public PoolManager m_oForestCreaturePool;

    // ************************************************************************************
    // SETUP
    // ************************************************************************************
    void Awake()
    {
        m_sCharacterSpawn = this;
    }


    void OnDestroy()
    {
        m_sCharacterSpawn = null;
    }


    // ************************************************************************************
    // SPAWN
    // ************************************************************************************
    public UnityEngine.GameObject SpawnCharacter(CharacterType oCharacterType, UnityEngine.Vector3 vPosition, bool bIsControlled)
    {
        // Type ranges are half-open: monsters 1000 to 1014, victims 0 to 18, hunters 2000 to 2015,
        // forest creatures 3000 to 3003; each range's offset from its base is the pool index.
        // Example: type 2003 takes hunter pool index 3.
        if (oCharacterType >= CharacterType.FIRST_MONSTER_ID && oCharacterType < CharacterType.____LAST_MONSTER_TYPE)
        {
            return SpawnMonster(oCharacterType, vPosition, bIsControlled);
        }
        else if (oCharacterType >= CharacterType.FIRST_VICTIM && oCharacterType < CharacterType.____LAST_VICTIM_TYPE)
        {
            return SpawnVictim(oCharacterType, vPosition);
        }
        else if (oCharacterType >= CharacterType.FIRST_HUNTER_ID && oCharacterType < CharacterType.____LAST_HUNTER_TYPE)
        {
            return SpawnHunter(oCharacterType, vPosition);
        }
        else if (oCharacterType >= CharacterType.FIRST_FOREST_CREATURE_ID && oCharacterType < CharacterType.____LAST_FOREST_CREATUR_TYPE)
        {
            return SpawnForestCreature(oCharacterType, vPosition, bIsControlled);
        }
        else
        {
            // Any type outside every range yields null, so callers must check the result.
            return null;
        }
    }

    /*
     * Get a temp character that should not be used in game. Only used in UI
     */
    public Character GetTempCharacter(CharacterType oCharacterType)
    {
        // Get and init a character ready for wingame.
        return GetTempCharacter (oCharacterType, 0, 0, true);
    }

    /*
     * Get a temp character that should not be used in game. Only used in UI
     */
    public Character GetTempCharacter(CharacterType oCharacterType, int iNbAddTaskBonus, int iNbAddFightLevel, bool bRandomCarac)
    {
        if (oCharacterType >= CharacterType.FIRST_MONSTER_ID && oCharacterType < CharacterType.____LAST_MONSTER_TYPE)
        {
            Character oCharacter = m_oMonsterPool.GetFreeGameObject((int)oCharacterType - 1000).GetComponent<Character>();
            // Order matters: configure, then init, then set as not active, so the preview
            // character never joins play; random stats come last and only when asked.
            oCharacter.ConfigureCharacter(false);
            oCharacter.GetComponent<Character>().InitCharacter();
            oCharacter.SetSituation(Character.CharacterSituation.NOT_ACTIVE);

            if (bRandomCarac)
            {
                oCharacter.ConfigureRandomCarateristic(iNbAddTaskBonus, iNbAddFightLevel);
            }

            return oCharacter;
        }
        else if (oCharacterType >= CharacterType.FIRST_VICTIM && oCharacterType < CharacterType.____LAST_VICTIM_TYPE)
        {
            Character oCharacter = m_oVictimPool.GetFreeGameObject((int)oCharacterType).GetComponent<Character>();
            oCharacter.ConfigureCharacter(false);
            oCharacter.GetComponent<Character>().InitCharacter();
            oCharacter.SetSituation(Character.CharacterSituation.NOT_ACTIVE);

            if (bRandomCarac)
            {
                oCharacter.ConfigureRandomCarateristic(iNbAddTaskBonus, iNbAddFightLevel);
            }

            return oCharacter;
        }
        else if (oCharacterType >= CharacterType.FIRST_HUNTER_ID && oCharacterType < CharacterType.____LAST_HUNTER_TYPE)
        {
            Character oCharacter = m_oHunterPool.GetFreeGameObject((int)oCharacterType - 2000).GetComponent<Character>();
            oCharacter.ConfigureCharacter(false);
            oCharacter.GetComponent<Character>().InitCharacter();
            oCharacter.SetSituation(Character.CharacterSituation.NOT_ACTIVE);

            if (bRandomCarac)
            {
                oCharacter.ConfigureRandomCarateristic(iNbAddTaskBonus, iNbAddFightLevel);
            }

            return oCharacter;
        }
        else if (oCharacterType >= CharacterType.FIRST_FOREST_CREATURE_ID && oCharacterType < CharacterType.____LAST_FOREST_CREATUR_TYPE)
        {
            Character oCharacter = m_oForestCreaturePool.GetFreeGameObject((int)oCharacterType - 3000).GetComponent<Character>();
            oCharacter.ConfigureCharacter(false);
            oCharacter.GetComponent<Character>().InitCharacter();
            oCharacter.SetSituation(Character.CharacterSituation.NOT_ACTIVE);

            if (bRandomCarac)
            {
                oCharacter.ConfigureRandomCarateristic(iNbAddTaskBonus, iNbAddFightLevel);
            }

            return oCharacter;
        }
        else
        {
            return null;
        }
    }
    /*
     * Update character component to match character type
     * */
    public  UnityEngine.GameObject SpawnMonsterLoad(CharacterType oMonsterType)
    {
        Error.Assert(oMonsterType >= CharacterType.FIRST_MONSTER_ID && oMonsterType < CharacterType.____LAST_MONSTER_TYPE);
        
        // Take a free monster from the pool.
        Character oNewMonster = m_oMonsterPool.GetFreeGameObject((int)oMonsterType - 1000).GetComponent<Character>();

        // Spawn it.
        InitCharacterLoad(oNewMonster);

        return oNewMonster.gameObject;
    }
    /*
     * Update character component to match character type
     * */
    public  UnityEngine.GameObject SpawnVictimLoad(CharacterType oVictimType)
    {
        Error.Assert(oVictimType >= CharacterType.FIRST_VICTIM && oVictimType < CharacterType.____LAST_VICTIM_TYPE);

        // Take a free victim from the pool.
        Character oNewVictim = m_oVictimPool.GetFreeGameObject((int)oVictimType).GetComponent<Character>();

        // Spawn it.
        InitCharacterLoad(oNewVictim);

        return oNewVictim.gameObject;
    }
    /*
     * Update character component to match character type
     * */
    public  UnityEngine.GameObject SpawnHunterLoad(CharacterType oHunterType)
    {
        Error.Assert(oHunterType >= CharacterType.FIRST_HUNTER_ID && oHunterType < CharacterType.____LAST_HUNTER_TYPE);

        // Take a free hunter from the pool.
        Character oNewHunter = m_oHunterPool.GetFreeGameObject((int)oHunterType - 2000).GetComponent<Character>();

        // Spawn it.
        InitCharacterLoad(oNewHunter);



        return oNewHunter.gameObject;
    }
    /*
     * Update character component to match character type
     * */
    public  UnityEngine.GameObject SpawnForestCreatureLoad(CharacterType oForestCreatureType)
    {
        // This check accepts 3004, one past the range used everywhere else, which would reach pool
        // index 4.
        Error.Assert(oForestCreatureType >= CharacterType.FIRST_FOREST_CREATURE_ID && oForestCreatureType <= CharacterType.____LAST_FOREST_CREATUR_TYPE);

        // Take a free forest creature from the pool.
        Character oNewForestCreature = m_oForestCreaturePool.GetFreeGameObject((int)oForestCreatureType - 3000).GetComponent<Character>();

        // Spawn it.
        InitCharacterLoad(oNewForestCreature);

        return oNewForestCreature.gameObject;
    }
    /*
     * Update character component to match character type
     * */
    public UnityEngine.GameObject SpawnMonster(CharacterType oMonsterType, UnityEngine.Vector3 vPosition, bool bIsControlled)
    {
        return SpawnMonster(oMonsterType, vPosition, bIsControlled, 0, 0);
    }
    /*
     * Update character component to match character type
     * */
    public UnityEngine.GameObject SpawnMonster(CharacterType oMonsterType, UnityEngine.Vector3 vPosition, bool bIsControlled,
        int iNbTaskPonus, int iNbFightLevel)
    {
        Error.Assert(oMonsterType >= CharacterType.FIRST_MONSTER_ID && oMonsterType < CharacterType.____LAST_MONSTER_TYPE);

        // Take a free monster from the pool.
        Character oNewMonster = m_oMonsterPool.GetFreeGameObject((int)oMonsterType - 1000).GetComponent<Character>();

        // Is it controlled by the player ?
        if (bIsControlled)
        {
            // Control is set before InitCharacterSpawn so the init runs with the chosen AI or
            // player mode.
            oNewMonster.GetComponent<CharacterAI>().TakeControl(false);
        }
        else
        {
            oNewMonster.GetComponent<CharacterAI>().ReleaseControl(false);
        }

        // Spawn it.
        InitCharacterSpawn(oNewMonster, vPosition, iNbTaskPonus, iNbFightLevel);

        return oNewMonster.gameObject;
    }
    /*
     * Update character component to match character type
     * */
    public UnityEngine.GameObject SpawnVictim(CharacterType oVictimType, UnityEngine.Vector3 vPosition)
    {
        Error.Assert(oVictimType >= CharacterType.FIRST_VICTIM && oVictimType < CharacterType.____LAST_VICTIM_TYPE);

        // Take a free victim from the pool.
        Character oNewVictim = m_oVictimPool.GetFreeGameObject((int)oVictimType).GetComponent<Character>();

        // Spawn it.
        InitCharacterSpawn(oNewVictim, vPosition, 0, 0);

        return oNewVictim.gameObject;
    }
    /*
     * Update character component to match character type
     * */
    public UnityEngine.GameObject SpawnHunter(CharacterType oHunterType, UnityEngine.Vector3 vPosition)
    {
        Error.Assert(oHunterType >= CharacterType.FIRST_HUNTER_ID && oHunterType < CharacterType.____LAST_HUNTER_TYPE);

        // Take a free hunter from the pool.
        Character oNewHunter = m_oHunterPool.GetFreeGameObject((int)oHunterType - 2000).GetComponent<Character>();

        // Spawn it.
        InitCharacterSpawn(oNewHunter, vPosition, 0, 0);



        return oNewHunter.gameObject;
    }
    /*
     * Update character component to match character type
     * */
    public UnityEngine.GameObject SpawnForestCreature(CharacterType oForestCreatureType, UnityEngine.Vector3 vPosition, bool bIsControlled)
    {
        Error.Assert(oForestCreatureType >= CharacterType.FIRST_FOREST_CREATURE_ID && oForestCreatureType < CharacterType.____LAST_FOREST_CREATUR_TYPE);

        // Take a free forest creature from the pool.
        Character oNewForestCreature = m_oForestCreaturePool.GetFreeGameObject((int)oForestCreatureType - 3000).GetComponent<Character>();

        // Needs control or not?
        if (bIsControlled)
        {
            oNewForestCreature.GetComponent<CharacterAI>().TakeControl(false);
        }
        else
        {
            oNewForestCreature.GetComponent<CharacterAI>().ReleaseControl(false);
        }

        // Spawn it.
        InitCharacterSpawn(oNewForestCreature, vPosition, 0, 0);

        return oNewForestCreature.gameObject;
    }
    /*
     * Update character component with NPC related stuff
     * */
    private void InitCharacterSpawn(Character oCharacter, UnityEngine.Vector3 vPosition, int iNbAddTaskBonus, int iNbAddFightLevel)
    {
        oCharacter.ConfigureCharacter(false);

        // Add random bonus on stats.
        oCharacter.ConfigureRandomCarateristic(iNbAddTaskBonus, iNbAddFightLevel);

        // Init position before start().
        oCharacter.m_oCharacterMove.InitGridPosition(vPosition);

        // Now, finally, do core stuff.
        oCharacter.GetComponent<Character>().InitCharacter();

        // Update visibility for distance
        oCharacter.GetComponent<CharacterVisibility>().Refresh();

        // Make sure the depth is right in case its injured.
        oCharacter.GetComponent<CharacterDisplay>().RefreshSpriteDepth();
    }
    /*
     * Update character component on load from file
     * */
    private void InitCharacterLoad(Character oCharacter)
    {
        // Loading only configures; position, stats and init are left to the load data that
        // follows.
        oCharacter.ConfigureCharacter(true);
    }
    /*
    * Return a random head sprite ID of a given victim.
    * This victim will not be spawned in the game. Use for building isometric schema.
    */
    public int GetRandomHeadSpriteIDOfVictim(CharacterType oVictimType)
    {
        Error.Assert(oVictimType >= CharacterType.FIRST_VICTIM && oVictimType < CharacterType.____LAST_VICTIM_TYPE);

        // Uses AccessNextFreeGameObject, which peeks at the next free object rather than taking
        // it, so the victim is not put in play; NextTempAlternateBody changes that pooled object's
        // look before its head is read.
        UnityEngine.GameObject oNewVictim = m_oVictimPool.AccessNextFreeGameObject((int)oVictimType);
        oNewVictim.GetComponent<CharacterDisplay>().NextTempAlternateBody();
        return oNewVictim.GetComponent<CharacterDisplay>().m_oHead.spriteId;
    }
    /*
    * Return the head sprite ID of a given hunter.
    * This hunter will not be spawned in the game. Use for building isometric schema.
    */
    public int GetHeadSpriteIDOfHunter(CharacterType oHunterType)
    {
        Error.Assert(oHunterType >= CharacterType.FIRST_HUNTER_ID && oHunterType < CharacterType.____LAST_HUNTER_TYPE);

        // Take a free hunter from the pool.
        return m_oHunterPool.AccessNextFreeGameObject((int)oHunterType - 2000).GetComponent<CharacterDisplay>().m_oHead.spriteId;
    }
}
