/*
 * Turns a game character into a working instance of its type using static data tables. Configure
 * reads the CharacterDataBase, MonsterDataBase and CreatureDataBase rows for the character's type
 * and writes task bonuses, food, loot, equipment slots, resistances, attributes, speeds and maxima
 * into m_oCharacterCarac, then fills current life and stamina from those maxima. ConfigureFight
 * builds each type's combat tasks into the AI task pool and wraps them as power items; lockable
 * items carry ordered upgrade lists, and a flag on the character keeps this build to one run.
 * ConfigureRandomCaracteristic is a separate entry point that adds random traits, extra task
 * bonuses and fight levels, spending level points first on powers and then on attributes. Names
 * and descriptions are drawn at random, and descriptions skip any key recorded through
 * TakeDescription in a set shared by every character this singleton configures.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AdvancedInspector;


/// <summary>
/// Singleton that holds the description pools edited in the inspector and the set of descriptions
/// already taken. Every method works on the Character passed to it, so one instance serves all
/// characters, and the used-description set grows across all of them for the life of the instance.
/// </summary>
public class CharacterConfigurator : Singleton<CharacterConfigurator>
{
    //-------------------------------------------------------------------------------------------
    const int F_MAX_TRY_ADD_POINT_POWER = 5;

    //-------------------------------------------------------------------------------------------
    const float F_DEFAULT_CLOSE_ATTACK_DELAY = 0.1f;
    /// <summary>
    /// Cooldown paired with F_DEFAULT_CLOSE_ATTACK_DELAY in many monster, hunter and
    /// forest-creature close-combat tasks. Types that pass their own literal instead, such as 0.5
    /// for the first monster type, 2.9 for the Frankenstein monster or 2.8 for the villagers, do
    /// not change when this value changes.
    /// </summary>
    const float F_DEFAULT_CLOSE_ATTACK_COOL_DOWN = 1.9f;

    /// <summary>
    /// Delay and cooldown pair shared by the Frankenstein monster's earthquake jump, its taunt and
    /// the Nosferatus claw, so changing either constant retimes all three powers at once.
    /// </summary>
    const float F_DEFAULT_JUMP_DELAY = 0.5f;
    const float F_DEFAULT_JUMP_COOL_DOWN = 1.5f;

    //-------------------------------------------------------------------------------------------
    HashSet<LocalizeEnum> m_oCharacterDescriptionUsed = new HashSet<LocalizeEnum>();

    //-------------------------------------------------------------------------------------------
    [Serializable]
    public class ListLocalizeEnum
    {
        /// <summary>
        /// Holds the description keys for one character type. RandomDescription scans it circularly
        /// from a random start and takes the first key that is not yet in
        /// m_oCharacterDescriptionUsed, so the list order only matters when several keys are free.
        /// </summary>
        [SerializeField]
        public List<LocalizeEnum> m_oList = new List<LocalizeEnum>();
    }

    /// <summary>
    /// Concrete subclass of the generic UDictionary, keyed by CharacterType, that gives the
    /// serializer and the inspector a named type for m_oDictionaryDescription. These per-type pools
    /// are consulted before any of the family fallback arrays below.
    /// </summary>
    [Serializable]
    public class DictionaryDescription : UDictionary<CharacterType, ListLocalizeEnum>
    {
    }

    //--------------------------------------------------------------------------
    [Inspect]
    [SerializeField]
    public DictionaryDescription m_oDictionaryDescription = new DictionaryDescription();
    /// <summary>
    /// Fallback pools used when a type has no pool of its own or every key in it is taken. Victims
    /// and hunters use their unisex arrays, monsters try the array matching m_bMale and then the
    /// monster unisex one, and forest creatures share the monster unisex array. The unisex arrays
    /// are read with forcing, so each one must hold at least one entry by the time it is reached.
    /// </summary>
    public LocalizeEnum[] m_oRandomVictimUnisexDescription;
    public LocalizeEnum[] m_oRandomHunterUnisexDescription;
    public LocalizeEnum[] m_oRandomMonsterMaleDescription;
    public LocalizeEnum[] m_oRandomMonsterWomenDescription;
    public LocalizeEnum[] m_oRandomMonsterUnisexDescription;

    //-------------------------------------------------------------------------------------------
    public void Configure(Character oCharacter, bool bAfterLoad)
    {

        // Monsters get their task bonus array rebuilt from the MonsterDataBase row: the listed
        // bonus groups, a count of random bonuses and the task token cap. No other family reaches
        // InitTaskBonus here, so their m_iTask_Bonus keeps whatever it held before this call.
        if (oCharacter.m_eCharacterFamily == CharacterFamily.MONSTER)
        {
            // The same MonsterDataBase row is looked up once for each argument, so the type must
            // have a row in that table; a monster type missing from it fails here before any other
            // setting is written.
            InitTaskBonus(oCharacter,
                            MonsterDataBase.Instance.Rows[oCharacter.m_eCharacterType]._TaskGroupBonus,
                            MonsterDataBase.Instance.Rows[oCharacter.m_eCharacterType]._iNbRandomTaskBonus,
                            MonsterDataBase.Instance.Rows[oCharacter.m_eCharacterType]._iNbTaskToken);
        }

        // Food preference and daily ration come from a different table per family: MonsterDataBase
        // for monsters and CreatureDataBase for forest creatures. Victims and hunters skip both
        // branches and keep their current food settings.
        if (oCharacter.m_eCharacterFamily == CharacterFamily.MONSTER)
        {
            ConfigureFoodEat(oCharacter,
                               MonsterDataBase.Instance.Rows[oCharacter.m_eCharacterType]._EatFood,
                               MonsterDataBase.Instance.Rows[oCharacter.m_eCharacterType]._FoodQuantity);
        }
        if (oCharacter.m_eCharacterFamily == CharacterFamily.FOREST_CREATURE)
        {
            ConfigureFoodEat(oCharacter,
                               CreatureDataBase.Instance.Rows[oCharacter.m_eCharacterType]._EatFood,
                               CreatureDataBase.Instance.Rows[oCharacter.m_eCharacterType]._FoodQuantity);
        }

        // Loot comes from CharacterDataBase for every family. ConfigureLoot clears both loot lists
        // before refilling them, so calling Configure again replaces the loot instead of adding to
        // it.
        ConfigureLoot(oCharacter,
                        CharacterDataBase.Instance.Rows[oCharacter.m_eCharacterType]._LootAlways,
                        CharacterDataBase.Instance.Rows[oCharacter.m_eCharacterType]._LootPossible);

        // Slots are reset and rebuilt before any weapon is equipped, because
        // ConfigureDefaultWeapon below equips into the weapon slot created here.
        ConfigureEquipementSlot(oCharacter);
        // Fight powers are built at most once per character. ConfigureFight appends to the AI task
        // pool and power list and attaches upgrades by list index, so a second run would add a
        // duplicate set of tasks while the index lookups still landed on the first set. The flag
        // is set right after the build, so later calls, with or without bAfterLoad, go straight to
        // the unlock step.
        if (oCharacter.m_oCharacterPowerConfigure == false)
        {
            ConfigureFight(oCharacter);
            oCharacter.m_oCharacterPowerConfigure = true;
        }
        // Runs on every call, outside the flag check, so the default unlock is applied again even
        // when the powers were built by an earlier call. It reads the power list by index and
        // depends on the order ConfigureFight produced.
        ConfigureDefaultPowerUnlock(oCharacter);
        // With bAfterLoad true no weapon object is taken from the object manager or equipped, so
        // reconfiguring a loaded character does not pull a further weapon from the pool.
        if (bAfterLoad == false)
        {
            ConfigureDefaultWeapon(oCharacter);
        }
        // Resistances and then the four base attributes are set from the CharacterDataBase row
        // through SetBasicValue, like the other table-driven values in this method.
        ConfigureResist(oCharacter);
        ConfigureAttribut(oCharacter);
        // Only victims have their grab defence forced to zero; the other families keep their
        // current value.
        if (oCharacter.m_eCharacterFamily == CharacterFamily.VICTIM)
        {
            ConfigureVictimGrab(oCharacter);
        }
        // Name, description and type description are set in this order. The random pickers read
        // m_bMale, the character type and the character family, so those must already hold their
        // final values before Configure runs.
        ConfigureName(oCharacter);
        ConfigureDescription(oCharacter);
        ConfigureTypeDescription(oCharacter);
        ConfigureWalkingSpeed(oCharacter);
        ConfigureSeeDistance(oCharacter);
        // The maxima must be set here, before the two assignments at the end of this method copy
        // them into current life and stamina; moving those assignments above this call would fill
        // the vitals from the previous maxima.
        ConfigureLifeAndStamina(oCharacter);

        // The starvation countdown is attached last and only for victims; ConfigureVictimStarve
        // filters further, leaving out victims without the human flag and the starving type
        // itself.
        if (oCharacter.m_eCharacterFamily == CharacterFamily.VICTIM)
        {
            ConfigureVictimStarve(oCharacter);
        }
        // Current life and stamina start full, each copied from the float value of the maximum set
        // just above. A type whose table row gives a max life of 40 starts with 40 life, whatever
        // life it had before this call.
        oCharacter.m_oCharacterVital.m_fLife = oCharacter.m_oCharacterCarac.m_fFullLife.GetFloatValue();
        oCharacter.m_oCharacterVital.m_fStamina = oCharacter.m_oCharacterCarac.m_fMaxStamina.GetFloatValue();
    }

    /// <summary>
    /// Victims get a grab defence of 0 on every configure, overriding any value an earlier
    /// configure or another system set.
    /// </summary>
    public void ConfigureVictimGrab(Character oCharacter)
    {
        oCharacter.m_oCharacterCarac.m_fGrabDefend = 0;
    }

    /// <summary>
    /// Attaches a timed transformation to human victims. When the victim's category includes
    /// HUMAN_TYPE and its type is not already VICTTM_STARVING, a temporary infection modifier is
    /// built with VICTTM_STARVING as its transformation type and a duration from the game-play
    /// table, then attached to the victim. Because the target type is itself excluded, a victim
    /// that has already become VICTTM_STARVING does not receive a second countdown when
    /// reconfigured. The character passed in must be a Victim.
    /// </summary>
    public void ConfigureVictimStarve(Character oCharacter)
    {
        Victim oVictim = oCharacter as Victim;
        // HUMAN_TYPE is tested with a bitwise AND, so a category that carries HUMAN_TYPE among
        // other flags still qualifies; only a result of zero means the human flag is absent.
        if (((oVictim.m_eVictimCategorie & VictimCategory.HUMAN_TYPE) != 0) && (oVictim.m_eCharacterType != CharacterType.VICTTM_STARVING))
        {
            CharacterModifierInfectionTemporary oModifier = MonoExt.GetInstance<CharacterModifierInfectionTemporary>();
            // The table stores this delay in game hours; DayNight.HourToInGameSecond converts it
            // to in-game seconds, so editing the table value changes the countdown in game hours,
            // not in real seconds.
            oModifier.m_fDuration = DayNight.HourToInGameSecond(GamePlayDataBase.Instance.VICTIM_BEFORE_TURN_STARVING_HOUR._ValueF);
            oModifier.m_iFxIndex = 4;
            oModifier.m_eCharacterTrasnformInfectionType = CharacterType.VICTTM_STARVING;
            oModifier.m_bHasInfectionColor = false;
            // Nothing is removed and STARVING_DIEING is added. Body and head are not kept and the
            // free-attack flag is cleared, unlike the zombie infection built in ConfigureFight,
            // which keeps the body and sets that flag.
            oModifier.m_oTraitsRemove = TraitsType.NO_TRAITS;
            oModifier.m_oTraitsAdded = TraitsType.STARVING_DIEING;
            oModifier.m_bKeepBody = false;
            oModifier.m_bKeepHead = false;
            oModifier.m_bIfFreeAttackHunterAndVictim = false;

            // Every setting above must be in place before this call, since the configured modifier
            // instance is what gets attached to the victim.
            oModifier.AddToCharacter(oVictim);
        }
    }


    /// <summary>
    /// Shorthand for the random step with no extra task bonuses and no extra fight levels: victims
    /// get their behaviour set, monsters get traits, and every character has current life and
    /// stamina refilled to their maxima.
    /// </summary>
    public void ConfigureRandomCaracteristic(Character oCharacter)
    {
        ConfigureRandomCaracteristic(oCharacter, 0, 0);
    }

    /// <summary>
    /// Applies the random part of a character after Configure: victim behaviour, traits, then
    /// optional extra task bonuses and fight levels. Counts of zero or less skip those two steps.
    /// Extra task bonuses index m_iTask_Bonus, which Configure only builds for monsters, so a
    /// positive iNbAddTaskBonus needs that array to exist already. Fight levels are added with
    /// point distribution on, so up to half of the resulting points can go into powers.
    /// </summary>
    public void ConfigureRandomCaracteristic(Character oCharacter, int iNbAddTaskBonus, int iNbAddFightLevel)
    {
        if (oCharacter.m_eCharacterFamily == CharacterFamily.VICTIM)
        {
            ConfigureVictimBehave(oCharacter);
        }

        // Traits come before the extra levels. ConfigureRandomTraits refills current life and
        // stamina, while the max-stamina points bought later in ConfigureAddFightLevel raise the
        // maximum without changing the current stamina.
        ConfigureRandomTraits(oCharacter);
        if (iNbAddTaskBonus > 0)
        {
            ConfigureAddRandomTaskBonus(oCharacter, iNbAddTaskBonus);
        }
        if (iNbAddFightLevel > 0)
        {
            ConfigureAddFightLevel(oCharacter, iNbAddFightLevel, true);
        }
    }


    /// <summary>
    /// Gives monsters traits: a fixed trait for a few types, then two random ones, the first cast
    /// from an integer 0 to 13 and the second from 20001 to 20004, since Unity's integer
    /// Random.Range excludes its upper bound. Other families get no trait but still have current
    /// life and stamina reset to their maxima at the end.
    /// </summary>
    private void ConfigureRandomTraits(Character oCharacter)
    {
        if (oCharacter.m_eCharacterFamily == CharacterFamily.MONSTER)
        {
            // Only a few cases add a trait; every other listed case, and any type that is not
            // listed, reaches break and adds nothing.
            switch (oCharacter.m_eCharacterType)
            {
                // Victim, hunter and forest-creature types also appear in this switch, but type
                // and family are separate fields and the switch sits inside the MONSTER family
                // check, so a type's case runs only for a character whose family is MONSTER.
                case CharacterType.FIRST_VICTIM:    
                    break;
                case CharacterType.BIMBO_1:         
                    break;
                case CharacterType.BIMBO_2:         
                    break;
                case CharacterType.SURVIVOR_DAVID:  
                    break;
                case CharacterType.SURVIVOR_DIANNE: 
                    break;
                case CharacterType.SURVIVOR_LEAD:   
                    break;
                case CharacterType.SURVIVOR_LIZ:    
                    break;
                case CharacterType.SURVIVOR_ED:     
                    break;
                case CharacterType.JOKE1:           
                    break;
                case CharacterType.MASCOT:          
                    break;
                case CharacterType.POTHEAD:         
                    break;
                case CharacterType.BANKER:          
                    break;
                case CharacterType.VICTIM_BASIC:    
                    break;
                case CharacterType.DENTIST:         
                    break;
                case CharacterType.TOURIST:         
                    break;
                case CharacterType.DOG:             
                    break;
                case CharacterType.VICTTM_FAMILLY_ADULT:    
                    break;
                case CharacterType.VICTTM_FAMILLY_KID:      
                    break;
                case CharacterType.VICTTM_STARVING:         
                    break;
                case CharacterType.FIRST_MONSTER_ID:        
                    break;
                case CharacterType.WEREWOLF:                
                    //pas de traits
                    break;
                case CharacterType.VAMPIRE_DRACULA:
                    // Both vampire types, VAMPIRE_DRACULA and NOSFERATUS, receive SUN_BRUN as
                    // their fixed trait.
                    oCharacter.AddTraits(TraitsType.SUN_BRUN);
                    break;
                case CharacterType.MUMMY:                   
                    break;
                case CharacterType.GAZ_MASTER:
                   //pas de traits
                    break;
                case CharacterType.FRANKENSTEIN_MONSTER:    //pas de traits
                    break;
                case CharacterType.NOSFERATUS:
                    oCharacter.AddTraits(TraitsType.SUN_BRUN);
                    break;
                case CharacterType.PUMPKIN_HEAD:            //pas de traits
                    break;
                case CharacterType.SKELETON:
                    oCharacter.AddTraits(TraitsType.SQUELETON);
                    break;
                case CharacterType.MEDUSA:                  //pas de traits
                    break;
                case CharacterType.DR_FRANKENSTEIN:         //pas de traits
                    break;
                case CharacterType.TYRE:                    //pas de traits
                    break;
                case CharacterType.CLOWN:
                    oCharacter.AddTraits(TraitsType.NOT_SCARY);
                    break;
                case CharacterType.PSYCHOPATH:
                    // Within this switch PSYCHOPATH is the only type given WEAPON_COOLDOWN and
                    // CLOWN the only type given NOT_SCARY.
                    oCharacter.AddTraits(TraitsType.WEAPON_COOLDOWN); 
                    break;
                case CharacterType.SUCCUBUS:
                    break;
                case CharacterType.FIRST_HUNTER_ID:        
                    break;
                case CharacterType.HUNTER_NEED_TO_BE_RECYCLE:               
                    break;
                case CharacterType.EXORCIST_PRIEST:        
                    break;
                case CharacterType.VILLAGER_FLAME:         
                    break;
                case CharacterType.VILLAGER_FORK:          
                    break;
                case CharacterType.POLICEMAN_GUN:          
                    break;
                case CharacterType.POLICEMAN_BATON:        
                    break;
                case CharacterType.REDNECK:                
                    break;
                case CharacterType.REDNECK_STRONG:         
                    break;
                case CharacterType.PRIEST:                 
                    break;
                case CharacterType.TEMPLAR:                
                    break;
                case CharacterType.SURVIVOR:
                   break;
                case CharacterType.VILLAGER:
                    break;
                case CharacterType.ASH:
                    break;
                case CharacterType.LAURIE: 
                    break;
                case CharacterType.GINNY: 
                    break;
                case CharacterType.FIRST_FOREST_CREATURE_ID:  
                    // The first forest creature type and SPIDER_SMALL both get
                    // IMMUNE_SLOW_DOWN_GROUND, but only when their family field is MONSTER, since
                    // forest-creature-family characters never enter this switch.
                    oCharacter.AddTraits(TraitsType.IMMUNE_SLOW_DOWN_GROUND); 
                    break;
                case CharacterType.SPIDER_SMALL:          
                    oCharacter.AddTraits(TraitsType.IMMUNE_SLOW_DOWN_GROUND);
                    break;
                case CharacterType.RAT_COMMON:      
                    break;
                case CharacterType.TREE_MONSTER:      
                    break;


                default:
                    break;
            }

            // The drawn integer is cast straight to TraitsType, so the trait enum must keep values
            // 0 to 13 for this draw; renumbering the enum changes which traits can be rolled.
            TraitsType oRandomTrait1 = (TraitsType)UnityEngine.Random.Range(0, 14);
            oCharacter.AddTraits(oRandomTrait1);

            // Second draw, 20001 to 20004 inclusive, again cast directly to TraitsType, so each
            // monster gets one draw from each numeric range on top of any fixed type trait.
            TraitsType oRandomTrait2 = (TraitsType)UnityEngine.Random.Range(20001, 20005);
            oCharacter.AddTraits(oRandomTrait2);
        }
        // Runs for every family and after the traits were added, so current life and stamina are
        // set to the maxima as they stand at this point.
        oCharacter.m_oCharacterVital.m_fLife = oCharacter.m_oCharacterCarac.m_fFullLife.GetFloatValue();
        oCharacter.m_oCharacterVital.m_fStamina = oCharacter.m_oCharacterCarac.m_fMaxStamina.GetFloatValue();
    }


    /// <summary>
    /// Adds iNbRandomBonus single points to randomly chosen task groups. Each draw takes a group
    /// index from 0 to 14 and redraws until TaskManager reports that group as working, so each draw
    /// relies on at least one group in that range working. The same group can be drawn more than
    /// once: two bonuses both landing on group 3 take its value from 1 to 3.
    /// </summary>
    private void ConfigureAddRandomTaskBonus(Character oCharacter, int iNbRandomBonus)
    {
        for (int i = 0; i < iNbRandomBonus; ++i)
        {
            TaskManager.TaskGroupType eTaskGroup = (TaskManager.TaskGroupType)UnityEngine.Random.Range(0, 15);
            // Groups for which IsTaskGroupWork returns false are redrawn rather than skipped, so
            // every requested bonus lands on some working group and the count of points added
            // equals iNbRandomBonus.
            while (TaskManager.m_sTaskManager.IsTaskGroupWork(eTaskGroup) == false)
            {
                eTaskGroup = (TaskManager.TaskGroupType)UnityEngine.Random.Range(0, 15);
            }
            // The drawn group is used as an array index, so m_iTask_Bonus must hold at least 15
            // entries; InitTaskBonus sizes it to TaskManager.m_icNbTaskGroup.
            SimpleAttribut oAtt = oCharacter.m_oCharacterCarac.m_iTask_Bonus[(int)eTaskGroup];
            // The new basic value is the current integer value plus one, so the increment builds
            // on whatever value the attribute reports at this moment.
            oAtt.SetBasicValue(oAtt.GetIntValue() + 1);
        }
    }

    /// <summary>
    /// Rebuilds a monster's task bonuses from its table row: a new array of m_icNbTaskGroup
    /// attributes all set to 1, then +1 per group listed in m_oBonusIncrease, then
    /// iNbDefaultRandomBonus random +1s, and finally the task token cap. Example: a row listing
    /// group 2 twice with one random bonus landing on group 5 leaves group 2 at 3, group 5 at 2 and
    /// every other group at 1.
    /// </summary>
    private void InitTaskBonus(Character oCharacter, List<TaskManager.TaskGroupType> m_oBonusIncrease, int iNbDefaultRandomBonus, int iNbToken)
    {
        // Initialisation des bonus de tache
        oCharacter.m_oCharacterCarac.m_iTask_Bonus = new SimpleAttribut[TaskManager.m_icNbTaskGroup];
        // New SimpleAttribut objects replace the previous array completely, so bonuses from any
        // earlier configure are discarded rather than kept.
        for (int i = 0; i < oCharacter.m_oCharacterCarac.m_iTask_Bonus.Length; ++i)
        {
            oCharacter.m_oCharacterCarac.m_iTask_Bonus[i] = new SimpleAttribut(0, null, string.Empty, string.Empty);
        }

        // Initialisation de tous les bonus
        for (int i = 0; i < oCharacter.m_oCharacterCarac.m_iTask_Bonus.Length; ++i)
        {
            // Every group starts at 1, not 0, so a group with no listed or random bonus still ends
            // with a value of 1.
            oCharacter.m_oCharacterCarac.m_iTask_Bonus[i].SetBasicValue(1);
        }

        // Ajout des bonus depuis la base
        for (int i = 0; i < m_oBonusIncrease.Count; ++i)
        {
            // Duplicates in the list stack, one point per occurrence; each entry is cast to int
            // and must be below m_icNbTaskGroup to index the array.
            SimpleAttribut oAtt = oCharacter.m_oCharacterCarac.m_iTask_Bonus[(int)m_oBonusIncrease[i]];
            oAtt.SetBasicValue(oAtt.GetIntValue() + 1);
        }

        // Random bonuses come after the table bonuses and use the same increment, so they can land
        // on a group the table already raised.
        ConfigureAddRandomTaskBonus(oCharacter, iNbDefaultRandomBonus);

        // The token cap is set outright from the row rather than added to the previous value.
        oCharacter.m_oCharacterCarac.m_iMaxTaskTokenAvailabe.SetBasicValue(iNbToken);
    }

    /// <summary>
    /// Levels the character up iNbLevel times, then spends the fight XP points left. With
    /// bDistributePoint set, a budget of half the points, rounded down, can buy unlocks or upgrades
    /// of lockable powers over at most F_MAX_TRY_ADD_POINT_POWER random draws. Every point still
    /// left after that goes, one at a time, to a random attribute or to max stamina. The method
    /// ends with no points left and the manual-assignment flag cleared.
    /// </summary>
    private void ConfigureAddFightLevel(Character oCharacter, int iNbLevel, bool bDistributePoint)
    {
        // A count of zero or less skips the level-ups, but the points already waiting on the
        // character are still spent below.
        for (int i = 0; i < iNbLevel; ++i)
        {
            // The points spent below are whatever m_iNbFightXPPointLeft holds after these
            // level-ups; this method never adds points itself.
            oCharacter.GoNextLevel();
        }

        // on va dépenser 1/2 des points restant pour l'amélioration des pouvoir
        if (bDistributePoint && (oCharacter.m_oCharacterVital.m_iNbFightXPPointLeft > 0))
        {
            // The budget is half the points left, rounded down: 9 points give a budget of 4, 1
            // point gives 0. Prices are compared with a strict less-than, so a budget of 0 buys
            // nothing.
            int iPointForPower = oCharacter.m_oCharacterVital.m_iNbFightXPPointLeft / 2;

            // la liste des pouvoir
            List<CharacterAI.PowerItemLockableUpgradable> oPowerList = new List<CharacterAI.PowerItemLockableUpgradable>();
            // Only PowerItemLockableUpgradable entries can be unlocked or upgraded; plain
            // PowerItem entries such as the basic close-combat attacks are left out.
            foreach (CharacterAI.PowerItem oPower in oCharacter.m_oCharaterAI.m_oPowerItemList)
            {
                // Each entry is type-tested before the as-cast, so the collected list holds only
                // real lockable items and no null from a failed cast.
                if (oPower is CharacterAI.PowerItemLockableUpgradable)
                {
                    oPowerList.Add(oPower as CharacterAI.PowerItemLockableUpgradable);
                }
            }

            // on amélioe ou débloque les pouvoirs
            for (int i = 0; (i < F_MAX_TRY_ADD_POINT_POWER) && (bDistributePoint == true) && (oCharacter.m_oCharacterVital.m_iNbFightXPPointLeft > 0); ++i)
            {
                // Victims, hunters and forest creatures get only plain PowerItem entries from
                // ConfigureFight, so for them the loop ends at once and all points go to
                // attributes.
                if (oPowerList.Count == 0)
                {
                    // si il n'y a pas de pouvoir upgradable pour ce monstre..
                    break;
                }
                // Each draw picks a random power, so the same power can come up repeatedly and a
                // draw whose price is too high simply uses up that try; even a large budget can
                // end with fewer than five purchases.
                CharacterAI.PowerItemLockableUpgradable oPower = oPowerList[UnityEngine.Random.Range(0, oPowerList.Count)];
                // A locked power can only be unlocked on a draw; upgrading it needs a later draw
                // that finds it unlocked.
                if (oPower.IsLocked())
                {
                    // The price must be strictly below the remaining budget: with a budget of 4, a
                    // price of 3 unlocks the power, leaving a budget of 1 and 3 fewer points on
                    // the character, while a price of 4 does not.
                    if (oPower.m_iUnlockPrice < iPointForPower)
                    {
                        // Budget and the character's pool drop by the same price, so the budget
                        // can never exceed the points actually left.
                        iPointForPower -= oPower.m_iUnlockPrice;
                        oCharacter.m_oCharacterVital.m_iNbFightXPPointLeft -= oPower.m_iUnlockPrice;
                        oPower.UnLock();
                    }
                }
                else
                {
                    // The next level must exist in the upgrade list and cost less than the budget.
                    // With two upgrades at level 0, level 1 is checked and 1 <= 2 passes; at level
                    // 2, level 3 fails the count check and the draw buys nothing.
                    if ((oPower.m_iLevelUpgraded + 1 <= oPower.m_oUpgrade.Count) && (oPower.GetUpgradePrice(oPower.m_iLevelUpgraded + 1) < iPointForPower))
                    {
                        // Both deductions read the price for the next level before Upgrade runs,
                        // so all three reads use the same level index the check used.
                        iPointForPower -= oPower.GetUpgradePrice(oPower.m_iLevelUpgraded + 1);
                        oCharacter.m_oCharacterVital.m_iNbFightXPPointLeft -= oPower.GetUpgradePrice(oPower.m_iLevelUpgraded + 1);
                        oPower.Upgrade();
                    }
                }
            }
        }

        // on amméliore les caracteristique des monstres.
        while (oCharacter.m_oCharacterVital.m_iNbFightXPPointLeft > 0)
        {
            // Random.Range(0, 5) gives 0 to 4, matched against the integer values of
            // Character.UpgradeFightPointType. The decrement after the switch runs whatever the
            // roll, so a roll that matches no case still uses up a point, and the loop runs
            // exactly once per remaining point.
            switch (UnityEngine.Random.Range(0, 5))
            {
                case (int)Character.UpgradeFightPointType.ATTRIBUT_STRENGTH:
                    {
                        // Each attribute case raises the attribute by one and counts the point in
                        // the matching tally on the vital data, so the tallies record where the
                        // points went.
                        oCharacter.m_oCharacterCarac.m_oStrength.AddValue(1);
                        oCharacter.m_oCharacterVital.m_iNbXPPointToStrength++;
                    }
                    break;
                case (int)Character.UpgradeFightPointType.ATTRIBUT_ENDURANCE:
                    {
                        oCharacter.m_oCharacterCarac.m_oEndurance.AddValue(1);
                        oCharacter.m_oCharacterVital.m_iNbXPPointToEndurance++;
                    }
                    break;
                case (int)Character.UpgradeFightPointType.ATTRIBUT_DEXTERITY:
                    {
                        oCharacter.m_oCharacterCarac.m_oDexterity.AddValue(1);
                        oCharacter.m_oCharacterVital.m_iNbXPPointToDexterity++;

                    }
                    break;
                case (int)Character.UpgradeFightPointType.ATTRIBUT_MIND:
                    {
                        oCharacter.m_oCharacterCarac.m_oMind.AddValue(1);
                        oCharacter.m_oCharacterVital.m_iNbXPPointToMind++;

                    }
                    break;
                case (int)Character.UpgradeFightPointType.MAX_STAMINA:
                    {
                        // The per-point stamina amount from the game-play table is truncated to an
                        // int before it is added: a table value of 2.5 adds 2, and a value below 1
                        // adds nothing while still using up the point.
                        oCharacter.m_oCharacterCarac.m_fMaxStamina.AddValue((int)GamePlayDataBase.Instance.XP_FIGHT_STAMINA_PER_POINT._ValueF);
                        oCharacter.m_oCharacterVital.m_iNbXPPointToMaxStamina++;
                    }
                    break;
            }
            oCharacter.m_oCharacterVital.m_iNbFightXPPointLeft--;
        }
        // Cleared once the pool is empty, so the character is not left marked as needing its
        // points assigned by hand.
        oCharacter.m_oCharacterVital.m_bNeedToAssignFightXPPoint = false;
    }


    /// <summary>
    /// Sets victim reactions by category: DOG victims get FIGHT_BACK as their afraid attitude,
    /// while SPORT and every other category keep whatever attitude their VictimAI already has. The
    /// character must be a Victim carrying a VictimAI component.
    /// </summary>
    private void ConfigureVictimBehave(Character oCharacter)
    {
        Victim oVictim = oCharacter as Victim;
        VictimAI oVictimAI = oVictim.GetComponent<VictimAI>();
        switch (oVictim.m_eVictimCategorie)
        {
            case VictimCategory.SPORT:
                break;
            case VictimCategory.DOG:
                oVictimAI.m_eAfraidAttitude = VictimAI.AfraidAttitude.FIGHT_BACK;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// A character whose display reports the dedicated skin takes its name from the names table row
    /// at that skin's index, so the index must be within the table. Otherwise a random row is
    /// chosen and its male or female column used according to m_bMale; Random.Range(0, Count) can
    /// return any row, and nothing prevents two characters from getting the same name.
    /// </summary>
    private void ConfigureName(Character oCharacter)
    {
        if (oCharacter.m_oCharacterDisplay.IsKickstaterSkin())
        {
            oCharacter.SetName(NamesBase.Instance.Rows[oCharacter.m_oCharacterDisplay.GetKickstarterIndex()]._NamesKS);
        }
        else
        {
            if (oCharacter.m_oCharacterDisplay.m_bMale)
            {
                oCharacter.SetName(NamesBase.Instance.Rows[UnityEngine.Random.Range(0, NamesBase.Instance.Rows.Count)]._NamesMale);
            }
            else
            {
                oCharacter.SetName(NamesBase.Instance.Rows[UnityEngine.Random.Range(0, NamesBase.Instance.Rows.Count)]._NamesFemale);
            }
        }
    }

    /// <summary>
    /// A dedicated-skin character uses its row's fixed description unless that cell is NO_TEXT, in
    /// which case it falls back to the same random pick as every other character. A fixed
    /// description is set without checking or recording the used-description set.
    /// </summary>
    private void ConfigureDescription(Character oCharacter)
    {
        if (oCharacter.m_oCharacterDisplay.IsKickstaterSkin())
        {
            if (NamesBase.Instance.Rows[oCharacter.m_oCharacterDisplay.GetKickstarterIndex()]._DescriptionKS != LocalizeEnum.NO_TEXT)
            {
                oCharacter.SetDescription(NamesBase.Instance.Rows[oCharacter.m_oCharacterDisplay.GetKickstarterIndex()]._DescriptionKS);
            }
            else
            {
                RandomDescription(oCharacter);
            }
        }
        else
        {
            RandomDescription(oCharacter);
        }
    }
    
    /// <summary>
    /// Maps each monster type to its type description key. Any other type, including victims,
    /// hunters and forest creatures, leaves m_oCharacterTypeDescription untouched, so it keeps
    /// whatever value it already had.
    /// </summary>
    private void ConfigureTypeDescription(Character oCharacter)
    {
        
        switch (oCharacter.m_eCharacterType)
        {
            case CharacterType.FIRST_MONSTER_ID:
                oCharacter.m_oCharacterTypeDescription = LocalizeEnum.MONSTER_DESC_ZOMBIE;
                break;

            case CharacterType.WEREWOLF:
                oCharacter.m_oCharacterTypeDescription = LocalizeEnum.MONSTER_DESC_WEREWOLF;
                break;

            case CharacterType.VAMPIRE_DRACULA:
                oCharacter.m_oCharacterTypeDescription = LocalizeEnum.MONSTER_DESC_DRACULA;
                break;

            case CharacterType.MUMMY:
                oCharacter.m_oCharacterTypeDescription = LocalizeEnum.MONSTER_DESC_MUMMY;
                break;

            case CharacterType.GAZ_MASTER:
                oCharacter.m_oCharacterTypeDescription = LocalizeEnum.MONSTER_DESC_GAZ_MASTER;
                break;

            case CharacterType.FRANKENSTEIN_MONSTER:
                oCharacter.m_oCharacterTypeDescription = LocalizeEnum.MONSTER_DESC_FRANKENSTEIN;
                break;

            case CharacterType.NOSFERATUS:
                oCharacter.m_oCharacterTypeDescription = LocalizeEnum.MONSTER_DESC_NOSFERATUS;
                break;

            case CharacterType.PUMPKIN_HEAD:
                oCharacter.m_oCharacterTypeDescription = LocalizeEnum.MONSTER_DESC_PUMPKIN_HEAD;
                break;

            case CharacterType.SKELETON:
                oCharacter.m_oCharacterTypeDescription = LocalizeEnum.MONSTER_DESC_SKELETON;
                break;

            case CharacterType.MEDUSA:
                oCharacter.m_oCharacterTypeDescription = LocalizeEnum.MONSTER_DESC_MEDUSA;
                break;

            case CharacterType.DR_FRANKENSTEIN:
                oCharacter.m_oCharacterTypeDescription = LocalizeEnum.MONSTER_DESC_DR_FRANKENSTEIN;
                break;

            case CharacterType.TYRE:
                oCharacter.m_oCharacterTypeDescription = LocalizeEnum.MONSTER_DESC_TYRE;
                break;

            case CharacterType.CLOWN:
                oCharacter.m_oCharacterTypeDescription = LocalizeEnum.MONSTER_DESC_CLOWN;
                break;

            case CharacterType.PSYCHOPATH:
                oCharacter.m_oCharacterTypeDescription = LocalizeEnum.MONSTER_DESC_PSYCHOPATH;
                break;

            case CharacterType.SUCCUBUS:
                oCharacter.m_oCharacterTypeDescription = LocalizeEnum.MONSTER_DESC_SUCCUBUS;
                break;

            default:
                break;
        }
    }


    /// <summary>
    /// Picks a description in two stages. First the type's pool in m_oDictionaryDescription is
    /// scanned circularly for a key not in m_oCharacterDescriptionUsed. If there is no pool, or
    /// every key in it is taken, a family fallback array is used: monsters try their gendered array
    /// without forcing and then the monster unisex array with forcing, while forest creatures,
    /// victims and hunters go straight to their forced arrays. Choosing a key here does not mark it
    /// used; only TakeDescription adds to that set.
    /// </summary>
    private void RandomDescription(Character oCharacter)
    {
        bool bDescriptionIsAlreadySet = false;
        // Looked up by the exact CharacterType; types without a key skip straight to the family
        // fallbacks.
        if (m_oDictionaryDescription.ContainsKey(oCharacter.m_eCharacterType))
        {
            ListLocalizeEnum oListLocalizeEnum = m_oDictionaryDescription[oCharacter.m_eCharacterType];
            int iNbDescription = oListLocalizeEnum.m_oList.Count;
            // Circular scan: with 4 keys and a random start of 2, indices 2, 3, 0, 1 are tried in
            // that order, so each key is checked once and the first free one wins. With an empty
            // list, Random.Range(0, 0) returns 0, the loop body never runs and the fallback below
            // is used.
            int iStart = UnityEngine.Random.Range(0, iNbDescription);
            for (int i = iStart; i < iStart + iNbDescription; ++i)
            {
                int iIndex = i % iNbDescription;
                // A key counts as free only if TakeDescription never recorded it; setting it on
                // this character does not record it.
                if (m_oCharacterDescriptionUsed.Contains(oListLocalizeEnum.m_oList[iIndex]) == false)
                {
                    oCharacter.SetDescription(oListLocalizeEnum.m_oList[iIndex]);
                    bDescriptionIsAlreadySet = true;
                    break;
                }
            }
        }
        // Reached when the type has no pool, its pool is empty, or every key in it is taken.
        if (bDescriptionIsAlreadySet == false)
        {
            if (oCharacter.m_eCharacterFamily == CharacterFamily.MONSTER)
            {
                if (oCharacter.m_oCharacterDisplay.m_bMale)
                {
                    
                        // Gendered monster descriptions are tried without forcing, so when all of
                        // them are taken the call returns false instead of reusing one.
                        bDescriptionIsAlreadySet = GetDescriptionInList(oCharacter, m_oRandomMonsterMaleDescription, false);
                }
                else
                {
                    
                        bDescriptionIsAlreadySet = GetDescriptionInList(oCharacter, m_oRandomMonsterWomenDescription, false);
                }
                if(bDescriptionIsAlreadySet == false)
                {
                    // Forced pick from the monster unisex array: a free key when one exists,
                    // otherwise a random key even though it is already taken. The return ends the
                    // method here, and no code follows this branch.
                    GetDescriptionInList(oCharacter, m_oRandomMonsterUnisexDescription, true);
                    bDescriptionIsAlreadySet = true;
                    return;
                }
            }
            else if (oCharacter.m_eCharacterFamily == CharacterFamily.FOREST_CREATURE)
            {
                // Forest creatures have no gendered array and go straight to the forced monster
                // unisex array.
                GetDescriptionInList(oCharacter, m_oRandomMonsterUnisexDescription, true);
            }
            else if (oCharacter.m_eCharacterFamily == CharacterFamily.VICTIM)
            {
                GetDescriptionInList(oCharacter, m_oRandomVictimUnisexDescription, true);
            }
            else if (oCharacter.m_eCharacterFamily == CharacterFamily.HUNTER)
            {
                // A family not matched by any of these branches gets no description from this
                // method and keeps its previous one.
                GetDescriptionInList(oCharacter, m_oRandomHunterUnisexDescription, true);
            }
        }

    }

    /// <summary>
    /// Scans oLocalizeEnumList circularly from a random start, sets the first key not in
    /// m_oCharacterDescriptionUsed and returns true. If every key is taken it returns false, unless
    /// bForce is set, in which case it sets a random key regardless of use and still returns true.
    /// The array must not be null, and with bForce it must hold at least one key because index 0 is
    /// read even when the length is 0.
    /// </summary>
    private bool GetDescriptionInList(Character oCharacter, LocalizeEnum[] oLocalizeEnumList, bool bForce)
    {
        int iNbDescription = oLocalizeEnumList.Length;
        int iStart = UnityEngine.Random.Range(0, iNbDescription);
        for (int i = iStart; i < iStart + iNbDescription; ++i)
        {
            int iIndex = i % iNbDescription;
            if (m_oCharacterDescriptionUsed.Contains(oLocalizeEnumList[iIndex]) == false)
            {
                oCharacter.SetDescription(oLocalizeEnumList[iIndex]);
                return true;
            }
        }
        if(bForce)
        {
            // The forced pick ignores the used set completely: a fully taken 3-key array can
            // return any of indices 0 to 2, including a key another character already has.
            oCharacter.SetDescription(oLocalizeEnumList[UnityEngine.Random.Range(0, oLocalizeEnumList.Length)]);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Records a description as taken for every later character. The set only grows, and adding a
    /// key that is already present leaves it unchanged. Both random pickers skip recorded keys,
    /// except on the forced fallback.
    /// </summary>
    public void TakeDescription(LocalizeEnum oLocalizeEnum)
    {
        m_oCharacterDescriptionUsed.Add(oLocalizeEnum);
    }

    /// <summary>
    /// Walking speed, see distance, max life and max stamina below are each copied as basic values
    /// from the CharacterDataBase row for the character's type.
    /// </summary>
    private void ConfigureWalkingSpeed(Character oCharacter)
    {
        oCharacter.m_oCharacterCarac.m_fWalkingSpeed.SetBasicValue(CharacterDataBase.Instance.Rows[oCharacter.m_eCharacterType]._WalkingSpeed);
    }

    private void ConfigureSeeDistance(Character oCharacter)
    {
        oCharacter.m_oCharacterCarac.m_fSeeDistance.SetBasicValue(CharacterDataBase.Instance.Rows[oCharacter.m_eCharacterType]._SeeDistance);
    }

    private void ConfigureLifeAndStamina(Character oCharacter)
    {
        // Only the maxima are set here; Configure copies them into current life and stamina
        // afterwards.
        oCharacter.m_oCharacterCarac.m_fFullLife.SetBasicValue(CharacterDataBase.Instance.Rows[oCharacter.m_eCharacterType]._MaxLife);
        oCharacter.m_oCharacterCarac.m_fMaxStamina.SetBasicValue(CharacterDataBase.Instance.Rows[oCharacter.m_eCharacterType]._MaxStamina);
    }

    private void ConfigureFoodEat(Character oCharacter, List<ObjectOnMapType> oEatType, int iQuantity)
    {
        oCharacter.m_oCharacterCarac.m_oFoodEatPrefer = new ObjectOnMapType[1];
        // The preference array ends up a copy of the table list, with the same length and order,
        // so an empty list gives an empty array.
        oCharacter.m_oCharacterCarac.m_oFoodEatPrefer = oEatType.ToArray();
        oCharacter.m_oCharacterCarac.m_iFoodRationEatPerDay.SetBasicValue(iQuantity);
    }

    /// <summary>
    /// Rebuilds both loot lists from the table. Each entry of oAlwaysQuantity is a pair with the
    /// quantity at index 0 and the object type at index 1, so an entry {3, t} adds 3 of type t.
    /// Possible loot entries are copied one by one. A type listed in the event manager's special
    /// loot dictionary also gets that craft list added to the guaranteed loot.
    /// </summary>
    private void ConfigureLoot(Character oCharacter, List<int[]> oAlwaysQuantity, List<LootProba> oPossibleQuantity)
    {
        // Cleared first so repeated configures replace the guaranteed loot instead of piling it
        // up.
        oCharacter.m_oCharacterCarac.m_oCraftAlways.Clear();
        foreach (int[] iQuantityLoot in oAlwaysQuantity)
        {
            // Index 1 is read as the type and index 0 as the quantity, so every pair must hold at
            // least two ints in that order.
            oCharacter.m_oCharacterCarac.m_oCraftAlways.Add((ObjectOnMapType)iQuantityLoot[1], iQuantityLoot[0]);
        }

        // The possible-loot list is cleared before the copy for the same reason: each configure
        // starts from the table again.
        oCharacter.m_oCharacterCarac.m_oPossibleLootCraftList.Clear();
        foreach (LootProba oProba in oPossibleQuantity)
        {
            oCharacter.m_oCharacterCarac.m_oPossibleLootCraftList.Add(oProba);
        }

        // Si un loot est spécifique au CharacterType
        if (GameEventManager.m_sInstance.m_oSpecialLootDictionary.ContainsKey(oCharacter.m_eCharacterType))
        {
            CraftList oSpecialCraftList = GameEventManager.m_sInstance.m_oSpecialLootDictionary[oCharacter.m_eCharacterType];
            // Event loot is added after the table entries and only for types that have a key in
            // the event manager's dictionary; it is added again on each configure, after the clear
            // above.
            oCharacter.m_oCharacterCarac.m_oCraftAlways.Add(oSpecialCraftList);
        }
    }

    /// <summary>
    /// The table holds resistances as percentages and divides each by 100.0f: a value of 25 gives
    /// 0.25 and 100 gives 1.0. The float divisor keeps fractions that integer division would drop.
    /// </summary>
    private void ConfigureResist(Character oCharacter)
    {
        oCharacter.m_oCharacterCarac.m_oImmunToTrap.SetBasicValue(CharacterDataBase.Instance.Rows[oCharacter.m_eCharacterType]._RTrap / 100.0f);
        oCharacter.m_oCharacterCarac.m_oImmunToPoison.SetBasicValue(CharacterDataBase.Instance.Rows[oCharacter.m_eCharacterType]._RPosion / 100.0f);
        oCharacter.m_oCharacterCarac.m_oImmunToBleed.SetBasicValue(CharacterDataBase.Instance.Rows[oCharacter.m_eCharacterType]._RBleed / 100.0f);
        oCharacter.m_oCharacterCarac.m_oImmunToFire.SetBasicValue(CharacterDataBase.Instance.Rows[oCharacter.m_eCharacterType]._RFire / 100.0f);
        oCharacter.m_oCharacterCarac.m_oImmunToCurseBless.SetBasicValue(CharacterDataBase.Instance.Rows[oCharacter.m_eCharacterType]._RCurseBless / 100.0f);
        oCharacter.m_oCharacterCarac.m_oImmunToTransform.SetBasicValue(CharacterDataBase.Instance.Rows[oCharacter.m_eCharacterType]._RTransform / 100.0f);
    }

    /// <summary>
    /// The base attributes come from the table here; ConfigureAddFightLevel later adds to them with
    /// AddValue when random levels are granted.
    /// </summary>
    private void ConfigureAttribut(Character oCharacter)
    {
        oCharacter.m_oCharacterCarac.m_oStrength.SetBasicValue(CharacterDataBase.Instance.Rows[oCharacter.m_eCharacterType]._Strength);
        oCharacter.m_oCharacterCarac.m_oEndurance.SetBasicValue(CharacterDataBase.Instance.Rows[oCharacter.m_eCharacterType]._Endurance);
        oCharacter.m_oCharacterCarac.m_oDexterity.SetBasicValue(CharacterDataBase.Instance.Rows[oCharacter.m_eCharacterType]._Dexterity);
        oCharacter.m_oCharacterCarac.m_oMind.SetBasicValue(CharacterDataBase.Instance.Rows[oCharacter.m_eCharacterType]._Mind);
    }

    /// <summary>
    /// Builds the combat kit for the character's type. Each power is a task added to the AI task
    /// pool, and each usable power is then wrapped in a PowerItem or, when it can be unlocked and
    /// upgraded, a PowerItemLockableUpgradable whose m_oUpgrade list holds its upgrade steps in
    /// order. Victims first get a shared weak attack. Upgrades are attached through
    /// oPowerItemList[n], an index into the whole list, so each case that indexes assumes the list
    /// was empty when the switch began and that items were added in the order shown.
    /// </summary>
    private void ConfigureFight(Character oCharacter)
    {
        // These locals refer to the AI's own pool and lists, so every Add below changes the
        // character's AI directly.
        TaskPool oTaskPool = oCharacter.m_oCharaterAI.m_oTaskPool;
        LayerMask oLayerSolid = oCharacter.m_oCharaterAI.m_oLayerMaskSolid;
        List<CharacterAI.PowerItem> oPowerItemList = oCharacter.m_oCharaterAI.m_oPowerItemList;
        List<CharacterAI.ActionItem> oActionItemList = oCharacter.m_oCharaterAI.m_oActionItemList;

        // on met ici tous les pouvoir des victimes
        if (oCharacter.m_eCharacterFamily == CharacterFamily.VICTIM)
        {
            // Every victim, whatever its type, gets a close-combat attack carrying a single 1.0
            // hit, with the same 0.2 and 2.8 timing pair many hunters pass, added to the pool with
            // 0.0 as the second argument.
            EffectOn_Multi oMulti = new EffectOn_Multi();
            EffectOn_Hit oHit = new EffectOn_Hit(1.0f, 0, SoundName.FIGHT_HIT);
            oHit.m_fHit = 1.0f;
            oHit.m_oSoundOnImpact = SoundName.FIGHT_HIT;
            oMulti.m_oEffectOn_List.Add(oHit);
            TaskOrderPowerAttackCloseCombat oCloseCombat = new TaskOrderPowerAttackCloseCombat(oCharacter, oLayerSolid,
                                                                                               oMulti,
                                                                                               0.2f, 2.8f,
                                                                                               ScriptLocalization.MONSTER_ATTACK
                                                                                               );
            oTaskPool.AddTask(oCloseCombat, 0.0f);
            // The victims' attack is a plain PowerItem, so fight-level point spending never
            // selects it.
            oPowerItemList.Add(new CharacterAI.PowerItem(
                oCloseCombat, ActionIconButtonCharacterAction.ActionIconType.ACTION_ATTACK_CLOSE_COMBAT, ActionTargetType.ON_ENNEMY, 1.0f
                ));

        }
        // Types with a case that only breaks, including every victim type, add nothing here;
        // victims keep just the shared attack built above.
        switch (oCharacter.m_eCharacterType)
        {
            case CharacterType.FIRST_VICTIM: break;
            case CharacterType.BIMBO_1: break;
            case CharacterType.BIMBO_2: break;
            case CharacterType.SURVIVOR_DAVID: break;
            case CharacterType.SURVIVOR_DIANNE: break;
            case CharacterType.SURVIVOR_LEAD: break;
            case CharacterType.SURVIVOR_LIZ: break;
            case CharacterType.SURVIVOR_ED: break;
            case CharacterType.JOKE1: break;
            case CharacterType.MASCOT: break;
            case CharacterType.POTHEAD: break;
            case CharacterType.BANKER: break;
            case CharacterType.VICTIM_BASIC: break;
            case CharacterType.DENTIST: break;
            case CharacterType.TOURIST: break;
            case CharacterType.DOG: break;
            case CharacterType.VICTTM_FAMILLY_ADULT: break;
            case CharacterType.VICTTM_FAMILLY_KID: break;
            case CharacterType.VICTTM_STARVING: break;

            #region MONSTERS

            // First monster type: a close-combat attack, a grab jump, a grabbing task, an
            // infection jump and a go-to-hide task. Power items are added in the order close
            // combat, grab jump, infect jump, hide, which fixes indexes 1, 2 and 3 for the
            // upgrades below.
            case CharacterType.FIRST_MONSTER_ID:
                {
                    EffectOn_Multi oMulti = new EffectOn_Multi();
                    EffectOn_Hit oHit = new EffectOn_Hit(6.0f, 0, SoundName.FIGHT_HIT);
                    oHit.m_fHit = 6.0f;
                    oMulti.m_oEffectOn_List.Add(oHit);
                    TaskOrderPowerAttackCloseCombat oCloseCombat = new TaskOrderPowerAttackCloseCombat( 
                                                                                               
                                                                                               oCharacter, oLayerSolid,
                                                                                               oMulti,
                                                                                               F_DEFAULT_CLOSE_ATTACK_DELAY, 0.5f,
                                                                                               ScriptLocalization.MONSTER_ATTACK
                                                                                               );
                    // Added with the one-argument AddTask overload, as is the grabbing task; the
                    // grab jump, infection jump and hide pass 80.0, 180.0 and 60.0 as their second
                    // argument.
                    oTaskPool.AddTask(oCloseCombat);

                    EffectOn_Grab oGrab = new EffectOn_Grab();
                    TaskOrderPowerAttackJump oGrabJump = new TaskOrderPowerAttackJump(oCharacter, oLayerSolid, F_DEFAULT_CLOSE_ATTACK_DELAY, 4.9f, oGrab, 60, ScriptLocalization.MONSTER_GRAB);
                    oTaskPool.AddTask(oGrabJump, 80.0f);
                    // The grabbing task joins the pool but has no entry in the power list.
                    TaskOrderGrabbing oGrabbing = new TaskOrderGrabbing(oCharacter);
                    oTaskPool.AddTask(oGrabbing);
                    // The infection turns its target into this same monster type after 1.0, adds
                    // DYING_DECAY, keeps the body and sets the free-attack flag. The same
                    // oInfection object is later handed to both infect-jump upgrades, so they are
                    // tied to this exact instance.
                    EffectOn_Infect oInfection = new EffectOn_Infect();
                    oInfection.m_eCharacterType = CharacterType.FIRST_MONSTER_ID;
                    oInfection.m_fDurationBeforeTurnInto = 1.0f;
                    oInfection.m_oInfectionColor = MonoExt.HexToColor(this,"759756F");
                    oInfection.m_bHasInfectionColor = true;
                    oInfection.m_oTraitsAdded = TraitsType.DYING_DECAY;
                    oInfection.m_bKeepBody = true;
                    oInfection.m_bIfFreeAttackHunterAndVictim = true;
                    TaskOrderPowerAttackJump oInfectJump = new TaskOrderPowerAttackJump(oCharacter, oLayerSolid, F_DEFAULT_CLOSE_ATTACK_DELAY, 30.0f, oInfection, 60, ScriptLocalization.MONSTER_INFECT_ZOMBIE);
                    oTaskPool.AddTask(oInfectJump, 180.0f);
                    TaskOrderGoToHide oGoToHide = new TaskOrderGoToHide(oCharacter);
                    oTaskPool.AddTask(oGoToHide, 60.0f);

                    oPowerItemList.Add(new CharacterAI.PowerItem(
                        oTaskPool.GetTask(typeof(TaskOrderPowerAttackCloseCombat)), ActionIconButtonCharacterAction.ActionIconType.ACTION_ATTACK_CLOSE_COMBAT, ActionTargetType.ON_ENNEMY, 1.0f
                        ));
                    // Grab jump item, index 1: its upgrades are 0.5 stamina, then an extra 10.0
                    // hit on the target.
                    oPowerItemList.Add(new CharacterAI.PowerItemLockableUpgradable(
                       oGrabJump, ActionIconButtonCharacterAction.ActionIconType.ACTION_ATTACK_JUMP_GRAB, ActionTargetType.ON_ENNEMY, 0.5f
                       ));
                    // The infect jump item passes F_DEFAULT_CLOSE_ATTACK_DELAY as its last
                    // argument where the other items pass literals, so changing that constant also
                    // changes this item.
                    oPowerItemList.Add(new CharacterAI.PowerItemLockableUpgradable(
                       oInfectJump, ActionIconButtonCharacterAction.ActionIconType.ACTION_ATTACK_JUMP_INFECT, ActionTargetType.ON_ENNEMY, F_DEFAULT_CLOSE_ATTACK_DELAY
                       ));
                    // The hide item, index 3, is lockable with one 1.0 stamina upgrade; the infect
                    // jump at index 2 gets two trait upgrades passing HARD_DECAYING and then
                    // LIGHT_DECAYING with the shared oInfection.
                    oPowerItemList.Add(new CharacterAI.PowerItemLockableUpgradable(
                       oTaskPool.GetTask(typeof(TaskOrderGoToHide)), ActionIconButtonCharacterAction.ActionIconType.GOTO_HIDE, ActionTargetType.ON_POSITION, 0.0f
                       ));
                    // on ajoute les amelioration des pouvoirs
                    (oPowerItemList[1] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeStamina(0.5f));
                    (oPowerItemList[1] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeAddEffectTarget(new EffectOn_Hit(10.0f, 0, SoundName.FIGHT_HIT)));

                    (oPowerItemList[2] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeInfectionEffectChangeTraits(TraitsType.HARD_DECAYING, oInfection));
                    (oPowerItemList[2] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeInfectionEffectChangeTraits(TraitsType.LIGHT_DECAYING, oInfection));
                    (oPowerItemList[3] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeStamina(1.0f));
                    
                }
                break;
            // Werewolf: close combat, a howl that scare-stuns enemies, and two transformations on
            // the caster, each pairing a costume with a strength factor over the same duration,
            // 8.0 for the first and 20.0 for the bloody form, so look and stat change share one
            // length.
            case CharacterType.WEREWOLF:               
                {
                    #region CLOSE_COMBAT
                    EffectOn_Multi oMulti = new EffectOn_Multi();
                    EffectOn_Hit oHit = new EffectOn_Hit(18.0f, 0, SoundName.FIGHT_HIT);
                    oMulti.m_oEffectOn_List.Add(oHit);
                    TaskOrderPowerAttackCloseCombat oCloseCombat = new TaskOrderPowerAttackCloseCombat(
                                                                                               oCharacter, oLayerSolid,
                                                                                               oMulti,
                                                                                               F_DEFAULT_CLOSE_ATTACK_DELAY, F_DEFAULT_CLOSE_ATTACK_COOL_DOWN,
                                                                                               ScriptLocalization.MONSTER_ATTACK
                                                                                               );
                    oTaskPool.AddTask(oCloseCombat);
                    #endregion

                    #region HOWL
                    // Scare-stun built with 100.0, a 2.5 stun and m_fMinStrenghtFactorToBeScare of
                    // 3.0; the howl task is then built with 50.0, 0.0 and 12.0 and aimed at
                    // enemies. This oScareStun instance is the one the howl's duration upgrade
                    // receives.
                    EffectOn_ScareStun oScareStun = new EffectOn_ScareStun(100.0f);
                    oScareStun.m_fStunnedDuration = 2.5f;
                    oScareStun.m_fMinStrenghtFactorToBeScare = 3.0f;
                    TaskOrderPowerAreaEffect oScareStunArea = new TaskOrderPowerAreaEffect(oCharacter, oLayerSolid, oScareStun,
                                                               50.0f, 0.0f, 12.0f,
                                                               ScriptLocalization.MONSTER_HOWL
                                                               );
                    oScareStunArea.m_iFXindexHead = 6;
                    oScareStunArea.m_oSoundNameDoPower = SoundName.HOWL;
                    oScareStunArea.m_oAreaEffectTargetType = ActionTargetType.ON_ENNEMY;
                    oTaskPool.AddTask(oScareStunArea, 90.0f);
                    #endregion

                    #region TRANSFORM
                    // First form: a body-and-head costume plus a 3.0 strength factor, both lasting
                    // 8.0 and grouped in one multi-effect that the task applies through
                    // AddEffectOnSelf.
                    EffectOn_Multi oMultiBecomeWerewolf = new EffectOn_Multi();
                    EffectOn_Costume oWerewolfCostume = new EffectOn_Costume();
                    oWerewolfCostume.m_oCostumetype = CostumeManager.CostumeType.WEREWOLF;
                    oWerewolfCostume.m_eCostumePart = CostumePart.COSTUME_BODY | CostumePart.COSTUME_HEAD;
                    oWerewolfCostume.m_fDuration = 8.0f;
                    oWerewolfCostume.m_iFxIndexPutOnCostume = 33;
                    oWerewolfCostume.m_iFxIndexUndressCostume = 33;
                    EffectOn_Attribut oModifierAttribute = new EffectOn_Attribut();
                    oModifierAttribute.m_fFactorStrength = 3.0f;
                    oModifierAttribute.m_fDuration = 8.0f;
                    oMultiBecomeWerewolf.m_oEffectOn_List.Add(oWerewolfCostume);
                    oMultiBecomeWerewolf.m_oEffectOn_List.Add(oModifierAttribute);
                    TaskOrderPower oBecomeWerewolf = new TaskOrderPower(null, oCharacter, oLayerSolid,
                                                                           0.0f, 20.0f, 21.0f,
                                                                           ScriptLocalization.MONSTER_WEREWOLF_TRANSFORM_1);
                    oBecomeWerewolf.AddEffectOnSelf(oMultiBecomeWerewolf);
                    oBecomeWerewolf.m_oSoundNameBeginDelay = SoundName.WEREWOLF_GRUM;
                    oTaskPool.AddTask(oBecomeWerewolf, 90.0f);

                    // Bloody form: the multi-effect has m_fChanceSuccess 0.7, the costume covers
                    // four parts and the strength factor is 6.0, both lasting 20.0.
                    EffectOn_Multi oMultiBecomeBloodyWerewolf = new EffectOn_Multi();
                    oMultiBecomeBloodyWerewolf.m_fChanceSuccess = 0.7f;
                    EffectOn_Costume oBloodyWerewolfCostume = new EffectOn_Costume();
                    oBloodyWerewolfCostume.m_oCostumetype = CostumeManager.CostumeType.WEREWOLF_BLOOD;
                    oBloodyWerewolfCostume.m_eCostumePart = CostumePart.COSTUME_BODY | CostumePart.COSTUME_HEAD | CostumePart.COSTUME_FOOT | CostumePart.COSTUME_EXTREMITIES;
                    oBloodyWerewolfCostume.m_fDuration = 20.0f;
                    oBloodyWerewolfCostume.m_iFxIndexPutOnCostume = 33;
                    oBloodyWerewolfCostume.m_iFxIndexUndressCostume = 33;
                    EffectOn_Attribut oModifierBloodyAttribute = new EffectOn_Attribut();
                    oModifierBloodyAttribute.m_fFactorStrength = 6.0f;
                    oModifierBloodyAttribute.m_fDuration = 20.0f;
                    oMultiBecomeBloodyWerewolf.m_oEffectOn_List.Add(oBloodyWerewolfCostume);
                    oMultiBecomeBloodyWerewolf.m_oEffectOn_List.Add(oModifierBloodyAttribute);
                    TaskOrderPower oBecomeBloodyWerewolf = new TaskOrderPower(null, oCharacter, oLayerSolid,
                                                                           0.0f, 30.0f, 21.0f,
                                                                           ScriptLocalization.MONSTER_WEREWOLF_TRANSFORM_2);
                    oBecomeBloodyWerewolf.AddEffectOnSelf(oMultiBecomeBloodyWerewolf);
                    oBecomeBloodyWerewolf.m_oSoundNameBeginDelay = SoundName.WEREWOLF_GRUM_DEEP;
                    oTaskPool.AddTask(oBecomeBloodyWerewolf, 110.0f);
                    #endregion

                    // on ajoute tout ça dans la Pool
                    oPowerItemList.Add(new CharacterAI.PowerItem(
                        oTaskPool.GetTask(typeof(TaskOrderPowerAttackCloseCombat)), ActionIconButtonCharacterAction.ActionIconType.ACTION_ATTACK_CLOSE_COMBAT, ActionTargetType.ON_ENNEMY, 1.0f
                       ));

                    // Howl item, index 1: upgrades are 0.2 range, then 2.0 on the stun's duration.
                    // The first form at index 2 gets 0.2 stamina, then a combined step that raises
                    // the modifier and costume durations together so they stay equal.
                    oPowerItemList.Add(new CharacterAI.PowerItemLockableUpgradable(
                     oTaskPool.GetTask(typeof(TaskOrderPowerAreaEffect)), ActionIconButtonCharacterAction.ActionIconType.HOWL, ActionTargetType.ON_SELF, 1.0f
                     ));

                    CharacterAI.PowerItemLockableUpgradable oPowerHuman = new CharacterAI.PowerItemLockableUpgradable(
                        oBecomeWerewolf, ActionIconButtonCharacterAction.ActionIconType.WERWOLF_TRANSFORM, ActionTargetType.ON_SELF, 1.0f
                        );
                    oPowerItemList.Add(oPowerHuman);

                    // The bloody form item gets no upgrade list entries, only a raised unlock
                    // price.
                    CharacterAI.PowerItemLockableUpgradable oPowerWolf = new CharacterAI.PowerItemLockableUpgradable(
                        oBecomeBloodyWerewolf, ActionIconButtonCharacterAction.ActionIconType.WERWOLF_BLOOD_TRANSFORM, ActionTargetType.ON_SELF, 1.0f
                        );
                    // The bloody form costs more to unlock than the table default: the game-play
                    // unlock value truncated to int plus 2, so a table value of 3 gives 5.
                    // ConfigureAddFightLevel compares this price with its budget like any other.
                    oPowerWolf.m_iUnlockPrice = (int)(GamePlayDataBase.Instance.XP_FIGHT_NB_POINT_TO_UNLOCK_POWER._ValueF) + 2;
                    oPowerItemList.Add(oPowerWolf);

                    // Each transformation lists the other as a power that cannot be done at the
                    // same time; the link is set on both items so it holds whichever form is used
                    // first.
                    oPowerHuman.m_oPowerCantBeDoneSameTimeList.Add(oPowerWolf);
                    oPowerWolf.m_oPowerCantBeDoneSameTimeList.Add(oPowerHuman);

                    // on ajoute les upgrades disponibles
                    (oPowerItemList[1] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeRange(0.2f));
                    (oPowerItemList[1] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeEffectDuration(oScareStun, 2.0f));

                    (oPowerItemList[2] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeStamina(0.2f));
                    (oPowerItemList[2] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeMultiple(new CharacterAI.PowerUpgradeEffectDuration(oModifierAttribute, 1.0f)
                                    , true
                                    , new CharacterAI.PowerUpgradeEffectDuration(oWerewolfCostume, 1.0f)
                                    , false)
                            );
                }
                break;      
            // Vampire Dracula: close combat, a ranged hypnotize and a bat form that hides the
            // caster; power items are ordered close combat, hypnotize, bat, giving upgrade indexes
            // 1 and 2.
            case CharacterType.VAMPIRE_DRACULA: 
                {
                    #region CLOSE_COMBAT
                    // Close Combat
                    EffectOn_Multi oMulti = new EffectOn_Multi();
                    EffectOn_Hit oHit = new EffectOn_Hit(10.0f, 0, SoundName.FIGHT_HIT);
                    oMulti.m_oEffectOn_List.Add(oHit);
                    TaskOrderPowerAttackCloseCombat oCloseCombat = new TaskOrderPowerAttackCloseCombat(
                                                                                               oCharacter, oLayerSolid,
                                                                                               oMulti,
                                                                                               F_DEFAULT_CLOSE_ATTACK_DELAY, F_DEFAULT_CLOSE_ATTACK_COOL_DOWN,
                                                                                               ScriptLocalization.MONSTER_ATTACK
                                                                                               );
                    oTaskPool.AddTask(oCloseCombat);
                    #endregion

                    #region  Hypnotize 
                    // Hypnosis lasts DayNight.HourToInGameSecond(4.0f), so its length follows the
                    // day-night clock rather than a fixed number of seconds; this instance is
                    // handed to the hypnotize duration upgrade.
                    EffectOn_Hypnotize oHypnotize = new EffectOn_Hypnotize();
                    oHypnotize.m_fDuration = DayNight.HourToInGameSecond(4.0f);
                    TaskOrderPowerDistance oHypnotizePower = new TaskOrderPowerDistance(oCharacter, oLayerSolid,
                                                            0, 40.0f, 100.0f,
                                                            ScriptLocalization.MONSTER_HYPNOTIZE, oHypnotize);
                    oTaskPool.AddTask(oHypnotizePower, 100.0f);
                    #endregion

                    #region BECOME BAT
                    // The bat form groups three effects on the caster: hiding, the full bat
                    // costume and a 4.0 dexterity factor. Costume and modifier copy
                    // oHide.m_fDuration when built; the copies are plain float values, so each of
                    // the two later upgrades scales all three effects together, by 0.2 and then
                    // 0.3, to keep them matched.
                    EffectOn_Multi oChangeInBat = new EffectOn_Multi();
                    EffectOn_Hide oHide = new EffectOn_Hide();
                    oHide.m_fDuration = DayNight.HourToInGameSecond(1.0f);
                    EffectOn_Costume oBatCostume = new EffectOn_Costume();
                    oBatCostume.m_eCostumePart = CostumePart.COSTUME_ALL;
                    oBatCostume.m_oCostumetype = CostumeManager.CostumeType.VAMPIRE_BAT;
                    oBatCostume.m_fDuration = oHide.m_fDuration;

                    EffectOn_Attribut oModifierAttribute = new EffectOn_Attribut();
                    oModifierAttribute.m_fDuration = oHide.m_fDuration;
                    oModifierAttribute.m_oFactorDexterity = 4.0f;

                    oChangeInBat.m_oEffectOn_List.Add(oHide);
                    oChangeInBat.m_oEffectOn_List.Add(oBatCostume);
                    oChangeInBat.m_oEffectOn_List.Add(oModifierAttribute);

                    // Bat task built with 0.0, 30.0 and 21.0, the same values the bloody werewolf
                    // transform passes.
                    TaskOrderPower oBat = new TaskOrderPower(null, oCharacter, oLayerSolid,
                        0.0f, 30.0f, 21.0f, 
                                                           ScriptLocalization.MONSTER_BAT);
                    oBat.AddEffectOnSelf(oChangeInBat);
                    oTaskPool.AddTask(oBat, 100.0f);
                     #endregion

                    // on ajoute tout ça dans la Pool
                     oPowerItemList.Add(new CharacterAI.PowerItem(
                         oTaskPool.GetTask(typeof(TaskOrderPowerAttackCloseCombat)), ActionIconButtonCharacterAction.ActionIconType.ACTION_ATTACK_CLOSE_COMBAT, ActionTargetType.ON_ENNEMY, 1.0f
                        ));

                     // Hypnotize item, index 1: upgrades are 0.2 cooldown, then 0.5 on the shared
                     // oHypnotize's duration.
                     oPowerItemList.Add(new CharacterAI.PowerItemLockableUpgradable(
                         oHypnotizePower, ActionIconButtonCharacterAction.ActionIconType.HYPNOTIZE, ActionTargetType.ON_ENNEMY, 1.0f
                         ));

                     oPowerItemList.Add(new CharacterAI.PowerItemLockableUpgradable(
                         oBat, ActionIconButtonCharacterAction.ActionIconType.HIDE, ActionTargetType.ON_SELF, 1.0f
                         ));

                     // on ajoute les amelioration des pouvoirs
                     (oPowerItemList[1] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeCoolDown(0.2f));
                     (oPowerItemList[1] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeEffectDuration(oHypnotize, 0.5f));

                     (oPowerItemList[2] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeMultiple(new CharacterAI.PowerUpgradeEffectDuration(oHide, 0.2f)
                                        , true
                                        , new CharacterAI.PowerUpgradeEffectDuration(oBatCostume, 0.2f)
                                        , false
                                        , new CharacterAI.PowerUpgradeEffectDuration(oModifierAttribute, 0.2f)
                                        , false)
                                );

                     (oPowerItemList[2] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeMultiple(new CharacterAI.PowerUpgradeEffectDuration(oHide, 0.3f)
                                    , true
                                    , new CharacterAI.PowerUpgradeEffectDuration(oBatCostume, 0.3f)
                                    , false
                                    , new CharacterAI.PowerUpgradeEffectDuration(oModifierAttribute, 0.3f)
                                    , false)
                        );
                }
                break;      
            // Mummy: close combat, a web attack built as a second close-combat task with 9.9 in
            // the cooldown position, and a ranged curse. The web shares its task type with the
            // basic attack, so both items take their tasks by reference rather than by type
            // lookup.
            case CharacterType.MUMMY:          
                {
                    // Close Combat
                    #region CLOSE_COMBAT
                    EffectOn_Multi oMulti = new EffectOn_Multi();
                    EffectOn_Hit oHit = new EffectOn_Hit(10.0f, 0, SoundName.FIGHT_HIT);
                    oMulti.m_oEffectOn_List.Add(oHit);
                    TaskOrderPowerAttackCloseCombat oCloseCombat = new TaskOrderPowerAttackCloseCombat(
                                                                                               oCharacter, oLayerSolid,
                                                                                               oMulti,
                                                                                               F_DEFAULT_CLOSE_ATTACK_DELAY, F_DEFAULT_CLOSE_ATTACK_COOL_DOWN,
                                                                                               ScriptLocalization.MONSTER_ATTACK
                                                                                               );
                    oTaskPool.AddTask(oCloseCombat);
                    #endregion

                    #region WEB
                    // The web lasts 0.3 in-game hours converted to seconds, the same as the first
                    // forest creature's thrown web.
                    EffectOn_Web oWeb = new EffectOn_Web(DayNight.HourToInGameSecond(0.3f));
                    TaskOrderPowerAttackCloseCombat oClassicWeb = new TaskOrderPowerAttackCloseCombat(
                                                                                                oCharacter, oLayerSolid,
                                                                                                oWeb,
                                                                                                F_DEFAULT_CLOSE_ATTACK_DELAY, 9.9f,
                                                                                                ScriptLocalization.MONSTER_ATTACK
                                                                                               );
                    oTaskPool.AddTask(oClassicWeb, 100.0f);
                    #endregion

                    #region CURSE
                    // The curse object is built with a duration of 2.0 and a hit increase of 0.2.
                    // Both curse upgrades receive this same instance, one passing 0.0 and 4.0 and
                    // the other 0.2 and 0.0.
                    EffectOn_Curse oWereworlfCurseTransform = new EffectOn_Curse();
                    oWereworlfCurseTransform.m_fCurseDuration = 2.0f;
                    oWereworlfCurseTransform.m_fCurseHitIngrease = 0.2f;
                    TaskOrderPowerDistance oCurseToWolfPower = new TaskOrderPowerDistance(oCharacter, oLayerSolid,
                       0.0f, 15.0f, 100.0f,
                       ScriptLocalization.MONSTER_CURSE, oWereworlfCurseTransform); 
                    oTaskPool.AddTask(oCurseToWolfPower, 80.0f);

                    // on ajoute tout ça dans la Pool
                    oPowerItemList.Add(new CharacterAI.PowerItem(
                        oCloseCombat, ActionIconButtonCharacterAction.ActionIconType.ACTION_ATTACK_CLOSE_COMBAT, ActionTargetType.ON_ENNEMY, 1.0f
                        ));

                    // Web item, index 1: 0.2 stamina and then an extra 10.0 hit, the same pair the
                    // first monster type's grab jump receives.
                    oPowerItemList.Add(new CharacterAI.PowerItemLockableUpgradable(
                    oClassicWeb, ActionIconButtonCharacterAction.ActionIconType.ENCIRCLE_BAND, ActionTargetType.ON_ENNEMY, 1.0f
                        ));

                    oPowerItemList.Add(new CharacterAI.PowerItemLockableUpgradable(
                    oCurseToWolfPower, ActionIconButtonCharacterAction.ActionIconType.CURSE, ActionTargetType.ON_ENNEMY, 1.0f
                        ));

                    (oPowerItemList[1] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeStamina(0.2f));
                    (oPowerItemList[1] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeAddEffectTarget(new EffectOn_Hit(10.0f, 0, SoundName.FIGHT_HIT)));
                    (oPowerItemList[2] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeChangeCurseEffect(oWereworlfCurseTransform, 0.0f, 4.0f));
                    (oPowerItemList[2] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeChangeCurseEffect(oWereworlfCurseTransform, 0.2f, 0.0f));
                    #endregion
                }
                break;      
            // Gaz master: close combat, a poison grenade, a close-range poison cure for friends
            // and a stun grenade. Both grenades are projectile tasks with the same numeric
            // arguments and an explosion range of 30.0.
            case CharacterType.GAZ_MASTER:                 
                {
                    #region CLOSE_COMBAT
                    EffectOn_Multi oMulti = new EffectOn_Multi();
                    EffectOn_Hit oHit = new EffectOn_Hit(5.0f, 0, SoundName.FIGHT_HIT);
                    oMulti.m_oEffectOn_List.Add(oHit);
                    TaskOrderPowerAttackCloseCombat oCloseCombat = new TaskOrderPowerAttackCloseCombat(
                                                                                               oCharacter, oLayerSolid,
                                                                                               oMulti,
                                                                                               F_DEFAULT_CLOSE_ATTACK_DELAY, F_DEFAULT_CLOSE_ATTACK_COOL_DOWN,
                                                                                               ScriptLocalization.MONSTER_ATTACK
                                                                                               );
                    oTaskPool.AddTask(oCloseCombat);
                    #endregion

                    #region POISON_GAZ_GRENADE
                    // Poison deals 1.0 per hit for a duration of 50.0; this duration is used as
                    // given, not converted through DayNight like the spider's poison.
                    EffectOn_Poison oPoison = new EffectOn_Poison();
                    oPoison.m_fDamagePerHit = 1.0f;
                    oPoison.m_fDuration = 50.0f;

                    TaskOrderPowerAttackThrowProjectile oThrowPoison = new TaskOrderPowerAttackThrowProjectile(oCharacter, (int)ObjectOnMapType.PROJECTILE_BOMB,
                                                                                                            oLayerSolid, 0.0f,
                                                                                                            10.0f,
                                                                                                            60.0f,
                                                                                                            90.0f,
                                                                                                            true,
                                                                                                            ScriptLocalization.MONSTER_GAZ_GRENADE, oPoison);
                    oThrowPoison.m_oSoundNameBeginDelay = SoundName.WEAPON_THROW;
                    // Only the poison grenade sets an explosion FX; the neuro grenade below sets
                    // just its range.
                    oThrowPoison.SetExplosionFx(15);
                    oThrowPoison.SetExplosionRange(30.0f);
                    oTaskPool.AddTask(oThrowPoison, 110.0f);
                    #endregion

                    #region CURE_POISON
                    // The cure is a close-combat task carrying a cure effect with m_bHealPoison
                    // set, and its item targets ON_FRIENDS.
                    EffectOn_Cure oCurePoison = new EffectOn_Cure();
                    oCurePoison.m_bHealPoison = true;
                    TaskOrderPowerAttackCloseCombat oCurePoisonPower = new TaskOrderPowerAttackCloseCombat(oCharacter, oLayerSolid, oCurePoison, F_DEFAULT_CLOSE_ATTACK_DELAY,
                                                                                                      12.9f,
                                                                                                      ScriptLocalization.MONSTER_CURE_POISON);
                    oTaskPool.AddTask(oCurePoisonPower, 120.0f);
                    #endregion

                    #region NEURO_GRENADE
                    EffecttOn_StunnedLowMind oEnemyStunnedLight = new EffecttOn_StunnedLowMind();
                    oEnemyStunnedLight.m_fStunnedDuration = 10.0f;

                    TaskOrderPowerAttackThrowProjectile oThrowLightStunGaz = new TaskOrderPowerAttackThrowProjectile(oCharacter, (int)ObjectOnMapType.PROJECTILE_BOMB,
                                                                                                            oLayerSolid, 0.0f,
                                                                                                            10.0f,
                                                                                                            60.0f,
                                                                                                            90.0f,
                                                                                                            true,
                                                                                                            ScriptLocalization.MONSTER_NEURO_GAZ_GRENADE, oEnemyStunnedLight);
                    oThrowLightStunGaz.m_oSoundNameBeginDelay = SoundName.WEAPON_THROW;
                    oThrowLightStunGaz.SetExplosionRange(30.0f);
                    oTaskPool.AddTask(oThrowLightStunGaz, 110.0f);
                    #endregion

                    // on ajoute tout ça dans la Pool
                    oPowerItemList.Add(new CharacterAI.PowerItem(oTaskPool.GetTask(typeof(TaskOrderPowerAttackCloseCombat)),
                        ActionIconButtonCharacterAction.ActionIconType.ACTION_ATTACK_CLOSE_COMBAT, ActionTargetType.ON_ENNEMY, 1.0f
                        ));
                    // Grenade items target AUTO_TARGET and the cure ON_FRIENDS. Item order close
                    // combat, poison, cure, neuro fixes upgrade indexes 1 to 3: poison gets 0.5
                    // range and 1.0 projectile area, cure a 0.3 cooldown step, neuro 0.5 range and
                    // 0.3 stun duration.
                    oPowerItemList.Add(new CharacterAI.PowerItemLockableUpgradable(oThrowPoison,
                        ActionIconButtonCharacterAction.ActionIconType.BOMB, ActionTargetType.AUTO_TARGET, 1.0f
                        )); 
                    oPowerItemList.Add(new CharacterAI.PowerItemLockableUpgradable(oCurePoisonPower, 
                        ActionIconButtonCharacterAction.ActionIconType.CURE_POISON, ActionTargetType.ON_FRIENDS, 1.0f
                        )); 
                    oPowerItemList.Add(new CharacterAI.PowerItemLockableUpgradable(oThrowLightStunGaz,
                        ActionIconButtonCharacterAction.ActionIconType.NEURO_GAZ, ActionTargetType.AUTO_TARGET, 1.0f
                        ));

                    // on ajoute les amelioration pour POISON_GAZ
                    (oPowerItemList[1] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeRange(0.5f));
                    (oPowerItemList[1] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeProjectileRangeEffectArea(1.0f)); 

                    // on ajoute les amelioration pour CURE_POISON
                    (oPowerItemList[2] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeCoolDown(0.3f)); 
                    // A bleed cure with m_fChanceSuccess 0.3 that exists only inside the cure's
                    // second upgrade, not in the base power.
                    EffectOn_Cure oCureBleed = new EffectOn_Cure();
                    oCureBleed.m_bHealBleed = true;
                    oCureBleed.m_fChanceSuccess = 0.3f;
                    (oPowerItemList[2] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeAddEffectTarget(oCureBleed));

                    // on ajoute les amelioration pour NEURO_GAZ
                    (oPowerItemList[3] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeRange(0.5f));
                    (oPowerItemList[3] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeEffectDuration(oEnemyStunnedLight, 0.3f));
                }
                break;      
            // Frankenstein monster: a 20.0 close hit with its own 2.9 in the cooldown position, an
            // earthquake jump, a taunt and a self heal; earthquake and taunt share the jump delay
            // and cooldown constants.
            case CharacterType.FRANKENSTEIN_MONSTER:  
                {
                    #region CLOSE_COMBAT
                    EffectOn_Multi oMulti = new EffectOn_Multi();
                    EffectOn_Hit oHit = new EffectOn_Hit(20.0f, 0, SoundName.FIGHT_HIT);
                    oMulti.m_oEffectOn_List.Add(oHit);
                    TaskOrderPowerAttackCloseCombat oCloseCombat = new TaskOrderPowerAttackCloseCombat(
                                                                                               oCharacter, oLayerSolid,
                                                                                               oMulti,
                                                                                               F_DEFAULT_CLOSE_ATTACK_DELAY, 2.9f,
                                                                                               ScriptLocalization.MONSTER_ATTACK
                                                                                               );
                    oTaskPool.AddTask(oCloseCombat);
                    #endregion

                    #region EARTHQUAKE
                    // The earthquake hit is passed by reference to its damage upgrade, which is
                    // given 5.
                    EffectOn_Hit oHitEarthQuake = new EffectOn_Hit(10.0f, 0, SoundName.FIGHT_HIT);
                    TaskOrderPowerAreaEffectJump oEarthQuakeJump = new TaskOrderPowerAreaEffectJump(oCharacter, oLayerSolid, oHitEarthQuake,
                                                                                              40.0f, 
                                                                                              F_DEFAULT_JUMP_DELAY,
                                                                                              F_DEFAULT_JUMP_COOL_DOWN,
                                                                                              ScriptLocalization.MONSTER_EARTHQUAKE
                                                                                              );
                    oEarthQuakeJump.m_oSoundNameDoPower = SoundName.FRANKENSTEIN_EARTHQUAKE;
                    oEarthQuakeJump.m_iFXindexFoot = 18;
                    oEarthQuakeJump.m_oAreaEffectTargetType = ActionTargetType.ON_ENNEMY;
                    oTaskPool.AddTask(oEarthQuakeJump, 100.0f);
                    #endregion

                    #region TAUNT
                    // The agro effect has no settings of its own; the taunt task is built with
                    // 60.0 and aims at enemies.
                    EffectOnAgro oAgro = new EffectOnAgro();
                    
                    TaskOrderPowerAreaEffect oTauntAgroPower = new TaskOrderPowerAreaEffect(oCharacter, oLayerSolid, oAgro,
                                                              60.0f,
                                                              F_DEFAULT_JUMP_DELAY,
                                                              F_DEFAULT_JUMP_COOL_DOWN,
                                                              ScriptLocalization.MONSTER_TAUNT
                                                              );
                    oTauntAgroPower.m_oSoundNameDoPower = SoundName.FRANKENSTEIN_TAUNT;
                    oTauntAgroPower.m_iFXindexHead = 35;
                    oTauntAgroPower.m_oAreaEffectTargetType = ActionTargetType.ON_ENNEMY;
                    oTaskPool.AddTask(oTauntAgroPower, 70.0f);
                    #endregion

                    #region HEAL
                    // Heal-to-full is built with 0.2, and each of the two heal upgrades passes
                    // 0.15 for this same oHealLife instance.
                    EffectOn_HealToFull oHealLife = new EffectOn_HealToFull(0.2f);
                    
                    TaskOrderPower oHealPower = new TaskOrderPower(null, oCharacter, oLayerSolid,
                                                                         0.0f, 40.0f, 21.0f,
                                                                         ScriptLocalization.MONSTER_STITCH);
                    oHealPower.m_oSoundNameDoPower = SoundName.FRANKENSTEIN_HEAL_STICHES;
                    oHealPower.AddEffectOnSelf(oHealLife);
                    oTaskPool.AddTask(oHealPower, 100.0f);
                    #endregion  

                    // on ajoute tout ça dans la Pool
                    oPowerItemList.Add(new CharacterAI.PowerItem(oTaskPool.GetTask(typeof(TaskOrderPowerAttackCloseCombat)),
                        ActionIconButtonCharacterAction.ActionIconType.ACTION_ATTACK_CLOSE_COMBAT, ActionTargetType.ON_ENNEMY, 1.0f
                        ));
                    // Earthquake, taunt and heal items pass 10.0 as their last argument, against
                    // 1.0 for the plain close-combat item.
                    oPowerItemList.Add(new CharacterAI.PowerItemLockableUpgradable(oEarthQuakeJump,
                        ActionIconButtonCharacterAction.ActionIconType.EARTH_QUAKE, ActionTargetType.ON_SELF, 10.0f
                        )); 
                    // The taunt item receives two identical 0.2 range upgrades, which count as two
                    // separate upgrade levels.
                    oPowerItemList.Add(new CharacterAI.PowerItemLockableUpgradable(oTauntAgroPower,
                        ActionIconButtonCharacterAction.ActionIconType.TAUNT, ActionTargetType.ON_SELF, 10.0f
                        )); 
                    oPowerItemList.Add(new CharacterAI.PowerItemLockableUpgradable(oHealPower,
                        ActionIconButtonCharacterAction.ActionIconType.HEAL_TO_FULL, ActionTargetType.ON_SELF, 10.0f
                        ));

                    // on ajoute les amelioration pour EarthQuake
                    (oPowerItemList[1] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeRange(0.2f));
                    (oPowerItemList[1] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeEffectDamage(oHitEarthQuake, 5));

                    // on ajoute les amelioration pour Taunt
                    (oPowerItemList[2] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeRange(0.2f));
                    (oPowerItemList[2] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeRange(0.2f));

                    // on ajoute les amelioration pour Heal
                    (oPowerItemList[3] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeEffectHeal(oHealLife, 0.15f));
                    (oPowerItemList[3] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeEffectHeal(oHealLife, 0.15f));
                }
                break;      
            // Nosferatus: close combat plus a gliding claw that hits for 50.0, using the jump
            // delay and cooldown constants and a value of 200.0.
            case CharacterType.NOSFERATUS:             
                {
                    // Close Combat
                    #region CLOSE_COMBAT
                    EffectOn_Multi oMulti = new EffectOn_Multi();
                    EffectOn_Hit oHit = new EffectOn_Hit(15.0f, 0, SoundName.FIGHT_HIT);
                    oMulti.m_oEffectOn_List.Add(oHit);
                    TaskOrderPowerAttackCloseCombat oCloseCombat = new TaskOrderPowerAttackCloseCombat(
                                                                                               oCharacter, oLayerSolid,
                                                                                               oMulti,
                                                                                               F_DEFAULT_CLOSE_ATTACK_DELAY, F_DEFAULT_CLOSE_ATTACK_COOL_DOWN,
                                                                                               ScriptLocalization.MONSTER_ATTACK
                                                                                               );
                    #endregion

                    #region CLAW
                    EffectOn_Hit oClawHit = new EffectOn_Hit(50.0f, 0, SoundName.FIGHT_HIT);
                    TaskOrderPowerAttackGlide oClaw = new TaskOrderPowerAttackGlide(oCharacter, oLayerSolid, F_DEFAULT_JUMP_DELAY,
                                                                                              F_DEFAULT_JUMP_COOL_DOWN,
                                                                                              oClawHit,
                                                                                              200.0f,
                                                                                              ScriptLocalization.MONSTER_ATTACK
                                                                                              );
                    // Both tasks join the pool only after the claw is built: close combat through
                    // the one-argument overload, the claw with 50.0.
                    oTaskPool.AddTask(oCloseCombat);
                    oTaskPool.AddTask(oClaw, 50.0f);
                    #endregion

                    oPowerItemList.Add(new CharacterAI.PowerItem(
                        oCloseCombat, ActionIconButtonCharacterAction.ActionIconType.ACTION_ATTACK_CLOSE_COMBAT, ActionTargetType.ON_ENNEMY, 1.0f
                        ));
                     // Claw upgrades are 0.3 stamina then 0.35 cooldown, the same pair Medusa's
                     // stone power and the Dr Frankenstein heal syringe receive.
                     oPowerItemList.Add(new CharacterAI.PowerItemLockableUpgradable(
                        oClaw, ActionIconButtonCharacterAction.ActionIconType.CLAW, ActionTargetType.ON_ENNEMY, 1.0f
                        ));

                    // on ajoute les amelioration du claw
                    (oPowerItemList[1] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeStamina(0.3f));
                    (oPowerItemList[1] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeCoolDown(0.35f));
                }
                break;      
            // Pumpkin Head: a 3.0 close hit, a thrown pumpkin applying fire with an explosion
            // range of 30.0, and a fire-spit area effect built with 30.0, the close-attack delay
            // and 9.9.
            case CharacterType.PUMPKIN_HEAD:           
                {
                    // Close Combat
                    #region CLOSE_COMBAT
                    EffectOn_Multi oMulti = new EffectOn_Multi();
                    EffectOn_Hit oHit = new EffectOn_Hit(3.0f, 0, SoundName.FIGHT_HIT);
                    oMulti.m_oEffectOn_List.Add(oHit);
                    TaskOrderPowerAttackCloseCombat oCloseCombat = new TaskOrderPowerAttackCloseCombat(
                                                                                               oCharacter, oLayerSolid,
                                                                                               oMulti,
                                                                                               F_DEFAULT_CLOSE_ATTACK_DELAY, F_DEFAULT_CLOSE_ATTACK_COOL_DOWN,
                                                                                               ScriptLocalization.MONSTER_ATTACK
                                                                                               );
                    oTaskPool.AddTask(oCloseCombat);
                    #endregion

                    #region FIRE_EFFECT_THROW
                    EffectOn_Fire oEffectOnFire = new EffectOn_Fire();
                    TaskOrderPowerAttackThrowProjectile oFireThrowPower = new TaskOrderPowerAttackThrowProjectile(oCharacter, (int)ObjectOnMapType.PROJECTILE_PUMPKIN,
                                                                                                            oLayerSolid, 0.0f,
                                                                                                            20.0f,
                                                                                                            50.0f,
                                                                                                            90.0f, true,
                                                                                                            ScriptLocalization.MONSTER_PUMPKIN_GRENADE, oEffectOnFire);
                    oFireThrowPower.m_oSoundNameBeginDelay = SoundName.WEAPON_THROW;
                    oFireThrowPower.SetExplosionRange(30.0f);
                    oTaskPool.AddTask(oFireThrowPower, 60.0f);
                    #endregion

                    #region FIRE_SPIT
                    EffectOn_Fire oSpitFireEffect = new EffectOn_Fire();
                    TaskOrderPowerAreaEffect oFireSpitAreaEffect = new TaskOrderPowerAreaEffect(oCharacter, oLayerSolid, oSpitFireEffect,
                                                                                      30.0f,
                                                                                      F_DEFAULT_CLOSE_ATTACK_DELAY,
                                                                                      9.9f,
                                                                                      ScriptLocalization.MONSTER_PUMPKIN_SPIT_FIRE
                                                                                      );
                    oFireSpitAreaEffect.m_iFXindexHead = 41;
                    oFireSpitAreaEffect.m_oAreaEffectTargetType = ActionTargetType.ON_ENNEMY;
                    oTaskPool.AddTask(oFireSpitAreaEffect, 60.0f);
                    #endregion

                    // on ajoute tout ça dans la Pool
                   oPowerItemList.Add(new CharacterAI.PowerItem(oTaskPool.GetTask(typeof(TaskOrderPowerAttackCloseCombat)), 
                       ActionIconButtonCharacterAction.ActionIconType.ACTION_ATTACK_CLOSE_COMBAT, ActionTargetType.ON_ENNEMY, 1.0f
                       ));
                   // Both pumpkin items pass 0.2 as their last argument. The thrown pumpkin
                   // upgrades 0.2 range then 0.5 projectile area; the spit upgrades 0.2 range then
                   // 5 damage on oSpitFireEffect.
                   oPowerItemList.Add(new CharacterAI.PowerItemLockableUpgradable(oFireThrowPower, 
                       ActionIconButtonCharacterAction.ActionIconType.PUMKIN_BOMB, ActionTargetType.AUTO_TARGET, 0.2f
                       ));   
                   oPowerItemList.Add(new CharacterAI.PowerItemLockableUpgradable(oFireSpitAreaEffect, 
                       ActionIconButtonCharacterAction.ActionIconType.PUMKIN_SPIT_FIRE, ActionTargetType.ON_SELF, 0.2f
                       ));

                   // Fire Pot
                   (oPowerItemList[1] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeRange(0.2f));
                   (oPowerItemList[1] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeProjectileRangeEffectArea(0.5f));

                  
                   // Fire Spit
                   (oPowerItemList[2] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeRange(0.2f));
                   (oPowerItemList[2] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeEffectDamage(oSpitFireEffect, 5));
                }

                break;      
            // Skeleton: close combat joins the pool but gets no power item, so the bone throw is
            // the only item and sits at index 0. ConfigureDefaultPowerUnlock unlocks that index
            // and asserts it holds a projectile throw, so adding any item before it would break
            // that check.
            case CharacterType.SKELETON:               
                {
                    // Close Combat
                    #region CLOSE_COMBAT
                    EffectOn_Multi oMulti = new EffectOn_Multi();
                    EffectOn_Hit oHit = new EffectOn_Hit(5.0f, 0, SoundName.FIGHT_HIT);
                    oMulti.m_oEffectOn_List.Add(oHit);
                    TaskOrderPowerAttackCloseCombat oCloseCombat = new TaskOrderPowerAttackCloseCombat(
                                                                                               oCharacter, oLayerSolid,
                                                                                               oMulti,
                                                                                               F_DEFAULT_CLOSE_ATTACK_DELAY, F_DEFAULT_CLOSE_ATTACK_COOL_DOWN,
                                                                                               ScriptLocalization.MONSTER_ATTACK
                                                                                               );
                    oTaskPool.AddTask(oCloseCombat);
                    #endregion

                    #region BONE_THROW
                    EffectOn_Hit oThrowingBone = new EffectOn_Hit(10.0f, 0, SoundName.FIGHT_HIT);
                    TaskOrderPowerAttackThrowProjectile oThrowPower = new TaskOrderPowerAttackThrowProjectile(oCharacter, (int)ObjectOnMapType.PROJECTILE_BONE,
                                                                                                            oLayerSolid, 0.0f, 2.0f, 150, 80,
                                                                                                            false, ScriptLocalization.ATTACK_BONE, oThrowingBone);
                    oThrowPower.m_oSoundNameBeginDelay = SoundName.WEAPON_THROW;
                    // Besides the 10.0 hit on the target, each throw carries a 3.0 hit attached
                    // through AddEffectOnSelf.
                    oThrowPower.AddEffectOnSelf(new EffectOn_Hit(3.0f, 0, SoundName.FIGHT_HIT));
                    // Added with an explicit 0.0, then found again by type for its item; it is the
                    // only projectile task the skeleton adds.
                    oTaskPool.AddTask(oThrowPower, 0.0f);
                    #endregion

                    // we add all of that to the pool
                    oPowerItemList.Add(new CharacterAI.PowerItemLockableUpgradable(oTaskPool.GetTask(typeof(TaskOrderPowerAttackThrowProjectile)),
                        ActionIconButtonCharacterAction.ActionIconType.BONE, ActionTargetType.ON_ENNEMY, 1.0f
                        ));

                    // on ajoute les amelioration du lancer d'os
                    int iUnlockPrice = (int)(GamePlayDataBase.Instance.XP_FIGHT_NB_POINT_TO_UNLOCK_UPGRADE._ValueF);
                    // Both upgrade prices replace the default with the game-play unlock-upgrade
                    // value truncated to int, plus 1 for range and plus 2 for damage. With a table
                    // value of 3 they cost 4 and 5, so under the strict comparison in
                    // ConfigureAddFightLevel a budget of at least 5 and 6 is needed.
                    CharacterAI.PowerUpgradeRange oRangeUpgrade = new CharacterAI.PowerUpgradeRange(0.2f);
                    CharacterAI.PowerUpgradeEffectDamage oDamageUpgrade = new CharacterAI.PowerUpgradeEffectDamage(oThrowingBone, 10);
                    oRangeUpgrade.ReplaceDefaultUpgradPrice(iUnlockPrice + 1);
                    oDamageUpgrade.ReplaceDefaultUpgradPrice(iUnlockPrice + 2);
                    (oPowerItemList[0] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(oRangeUpgrade);
                    (oPowerItemList[0] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(oDamageUpgrade);
                }

                break;      
            // Medusa: close combat plus a ranged stone power whose multi-effect gives
            // invincibility, a stone freeze and +1.0 immunity to bleed, poison and fire, all
            // lasting 0.6 in-game hours.
            case CharacterType.MEDUSA:           
                {
                    // Close Combat
                    EffectOn_Multi oMulti = new EffectOn_Multi();
                    EffectOn_Hit oHit = new EffectOn_Hit(5.0f, 0, SoundName.FIGHT_HIT);
                    oMulti.m_oEffectOn_List.Add(oHit);
                    TaskOrderPowerAttackCloseCombat oCloseCombat = new TaskOrderPowerAttackCloseCombat(
                                                                                               oCharacter, oLayerSolid,
                                                                                               oMulti,
                                                                                               F_DEFAULT_CLOSE_ATTACK_DELAY, F_DEFAULT_CLOSE_ATTACK_COOL_DOWN,
                                                                                               ScriptLocalization.MONSTER_ATTACK
                                                                                               );
                    oTaskPool.AddTask(oCloseCombat);

                    // Invincibility + stone Victim
                    EffectOn_Multi oMultiInvincible = new EffectOn_Multi();
                    EffectOn_Invincible oEIInvicibility =  new EffectOn_Invincible();
                    oEIInvicibility.m_fDuration = DayNight.HourToInGameSecond(0.6f);
                    oMultiInvincible.m_oEffectOn_List.Add(oEIInvicibility);
                    // Freeze and immunity durations copy the already converted invincibility
                    // duration, so all three effects last equally; changing the hour value on the
                    // invincibility line changes all three.
                    EffectOn_FreezeStone oEIFreezeStone = new EffectOn_FreezeStone(oEIInvicibility.m_fDuration);
                    oMultiInvincible.m_oEffectOn_List.Add(oEIFreezeStone);
                    EffectOn_Attribut oModifierImmunToNotPhysical = new EffectOn_Attribut();
                    oModifierImmunToNotPhysical.m_oImmunToBleedAdd = 1.0f;
                    oModifierImmunToNotPhysical.m_oImmunToPoisonAdd = 1.0f;
                    oModifierImmunToNotPhysical.m_oImmunToFireAdd = 1.0f;
                    oModifierImmunToNotPhysical.m_fDuration = oEIInvicibility.m_fDuration;
                    oMultiInvincible.m_oEffectOn_List.Add(oModifierImmunToNotPhysical);

                    
                    TaskOrderPowerDistance oBackToStone = new TaskOrderPowerDistance(oCharacter, oLayerSolid,
                                                                                							1.0f,
                                                                                							40.0f,
                                                                                							200.0f,
                                                                                							ScriptLocalization.ATTACK_FREEZE_IN_STONE, oMultiInvincible);                                                                          
                    oTaskPool.AddTask(oBackToStone, 100.0f);

                    // We add all of that to the pool
                    oPowerItemList.Add(new CharacterAI.PowerItem(
                        oTaskPool.GetTask(typeof(TaskOrderPowerAttackCloseCombat)), ActionIconButtonCharacterAction.ActionIconType.ACTION_ATTACK_CLOSE_COMBAT, ActionTargetType.ON_ENNEMY, 1.0f
                        ));
                    // The stone item is found by TaskOrderPowerDistance type, the only task of
                    // that type Medusa adds; its upgrades are 0.3 stamina, then 0.35 cooldown.
                    oPowerItemList.Add(new CharacterAI.PowerItemLockableUpgradable(
                       oTaskPool.GetTask(typeof(TaskOrderPowerDistance)), ActionIconButtonCharacterAction.ActionIconType.STONE, ActionTargetType.ON_ENNEMY, 5.0f
                       ));
                    

                    // on ajoute les amelioration du retour en pierre
                    (oPowerItemList[1] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeStamina(0.3f));
                    (oPowerItemList[1] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeCoolDown(0.35f));
                }

                break;      
            // Dr Frankenstein: close combat and three syringe throws: a 30.0 heal for friends, a
            // 35.0 hit on enemies, and a cocktail that can hit for 100.0, heal 70.0 or poison.
            case CharacterType.DR_FRANKENSTEIN:        
                {      
                    // Close Combat
                    EffectOn_Multi oMulti = new EffectOn_Multi();
                    EffectOn_Hit oHit = new EffectOn_Hit(5.0f, 0, SoundName.FIGHT_HIT);
                    oMulti.m_oEffectOn_List.Add(oHit);
                    TaskOrderPowerAttackCloseCombat oCloseCombat = new TaskOrderPowerAttackCloseCombat(
                                                                                               oCharacter, oLayerSolid,
                                                                                               oMulti,
                                                                                               F_DEFAULT_CLOSE_ATTACK_DELAY, F_DEFAULT_CLOSE_ATTACK_COOL_DOWN,
                                                                                               ScriptLocalization.MONSTER_ATTACK
                                                                                               );
                    oTaskPool.AddTask(oCloseCombat);

                    // HealTarget
                    EffectOn_Heal oHealEffectOnTarget = new EffectOn_Heal(30.0f);
                    oHealEffectOnTarget.m_iFXIndexOnImpact = 38;
                    // This throw passes an extra trailing true that the other two syringe throws
                    // do not.
                    TaskOrderPowerAttackThrowProjectile oSyringePower = new TaskOrderPowerAttackThrowProjectile(oCharacter, (int)ObjectOnMapType.PROJECTILE_SYRINGE,
                                                                                                            oLayerSolid, 0.0f,
                                                                                                            25.0f,
                                                                                                            60.0f,
                                                                                                            100.0f,
                                                                                                            true, ScriptLocalization.MONSTER_SYRINGE_HEAL, oHealEffectOnTarget, true);
                    oTaskPool.AddTask(oSyringePower, 100.0f);

                    // DamageTarget
                    EffectOn_Hit oHitEffectOnTarget = new EffectOn_Hit(35.0f, 0, SoundName.FIGHT_HIT);
                    oHitEffectOnTarget.m_iFXIndexOnImpact = 39;
                    TaskOrderPowerAttackThrowProjectile oThrowSyringe = new TaskOrderPowerAttackThrowProjectile(oCharacter, (int)ObjectOnMapType.PROJECTILE_SYRINGE,
                                                                                                            oLayerSolid, 0.0f,
                                                                                                            15.0f,
                                                                                                            60.0f,
                                                                                                            100.0f,
                                                                                                            true, ScriptLocalization.MONSTER_SYRINGE_HURT, oHitEffectOnTarget);
                    oTaskPool.AddTask(oThrowSyringe, 100.0f);

                    // Cocktail
                    EffectOn_Multi oMultiSyringePoison = new EffectOn_Multi();
                    // Each cocktail effect has its own m_fChanceSuccess, 0.2 for the hit and 0.3
                    // each for the heal and the poison, rather than one chance on the multi-effect
                    // as the bloody werewolf form uses.
                    EffectOn_Hit oHitPoisonSyringdeEffectOnTarget = new EffectOn_Hit(100.0f, 0, SoundName.FIGHT_HIT);
                    oHitPoisonSyringdeEffectOnTarget.m_fChanceSuccess = 0.2f;
                    oHitPoisonSyringdeEffectOnTarget.m_iFXIndexOnImpact = 39;
                    EffectOn_Heal oHealEffectPoisonSyringdeOnTarget = new EffectOn_Heal(70.0f);
                    oHealEffectPoisonSyringdeOnTarget.m_fChanceSuccess = 0.3f;
                    oHealEffectPoisonSyringdeOnTarget.m_iFXIndexOnImpact = 38;
                    EffectOn_Poison oPoisonSyringdeOnTarget = new EffectOn_Poison();
                    oPoisonSyringdeOnTarget.m_iFXIndexOnImpact = 40;
                    oPoisonSyringdeOnTarget.m_fDamagePerHit = 1.0f;
                    oPoisonSyringdeOnTarget.m_fDuration = 50.0f;
                    oPoisonSyringdeOnTarget.m_fChanceSuccess = 0.3f;
                    oMultiSyringePoison.m_oEffectOn_List.Add(oHitPoisonSyringdeEffectOnTarget);
                    oMultiSyringePoison.m_oEffectOn_List.Add(oHealEffectPoisonSyringdeOnTarget);
                    oMultiSyringePoison.m_oEffectOn_List.Add(oPoisonSyringdeOnTarget);

                    TaskOrderPowerAttackThrowProjectile oThrowSyringdeCocktail = new TaskOrderPowerAttackThrowProjectile(oCharacter, (int)ObjectOnMapType.PROJECTILE_SYRINGE,
                                                                                                            oLayerSolid, 0.0f,
                                                                                                            15.0f,
                                                                                                            60.0f,
                                                                                                            120.0f, true,
                                                                                                            ScriptLocalization.MONSTER_SYRINGE_COCKTAIL, oMultiSyringePoison);
                   oTaskPool.AddTask(oThrowSyringdeCocktail, 90.0f);

                    oPowerItemList.Add(new CharacterAI.PowerItem(
                        oTaskPool.GetTask(typeof(TaskOrderPowerAttackCloseCombat)), ActionIconButtonCharacterAction.ActionIconType.ACTION_ATTACK_CLOSE_COMBAT, ActionTargetType.ON_ENNEMY, 1.0f
                        ));
                    // Items are ordered heal, hit, cocktail at indexes 1 to 3: the heal syringe
                    // gets 0.3 stamina then 0.35 cooldown, the hit syringe 0.2 stamina then +15
                    // damage, the cocktail +20 on its 100.0 hit then the bleed below.
                    oPowerItemList.Add(new CharacterAI.PowerItemLockableUpgradable(
                        oSyringePower, ActionIconButtonCharacterAction.ActionIconType.SYRINGE_HEAL, ActionTargetType.ON_FRIENDS, 1.0f
                        ));
                   oPowerItemList.Add(new CharacterAI.PowerItemLockableUpgradable(
                        oThrowSyringe, ActionIconButtonCharacterAction.ActionIconType.SYRINGE_HIT, ActionTargetType.ON_ENNEMY, 1.0f
                        ));
                   oPowerItemList.Add(new CharacterAI.PowerItemLockableUpgradable(
                     oThrowSyringdeCocktail, ActionIconButtonCharacterAction.ActionIconType.SYRINGE_COCKTAIL, ActionTargetType.ON_ENNEMY, 1.0f
                       ));

                   // on ajoute les amelioration de la task HealTarget
                   (oPowerItemList[1] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeStamina(0.3f));
                   (oPowerItemList[1] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeCoolDown(0.35f));

                    // on ajoute les amelioration de la task DamageTarget
                    (oPowerItemList[2] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeStamina(0.2f));
                    (oPowerItemList[2] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeEffectDamage(oHitEffectOnTarget, 15));

                    // on ajoute les amelioration de la task Cocktail
                    (oPowerItemList[3] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeEffectDamage(oHitPoisonSyringdeEffectOnTarget, 20));
                    // A bleed of 1.0 per hit over 30.0 with chance 0.3 that exists only as the
                    // cocktail's second upgrade.
                    EffectOn_Bleed oBleedSyringdeOnTarget = new EffectOn_Bleed();
                    oBleedSyringdeOnTarget.m_fDuration = 30.0f;
                    oBleedSyringdeOnTarget.m_fDamagePerHit = 1.0f;
                    oBleedSyringdeOnTarget.m_fChanceSuccess = 0.3f;
                    (oPowerItemList[3] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeAddEffectTarget(oBleedSyringdeOnTarget));

                }
                break;      
            // Tyre: close combat and two ranged mind powers, one applying bleeding and one
            // lowering the target's mind factor for 20.0.
            case CharacterType.TYRE: 
                {
                    // Close Combat
                    EffectOn_Multi oMulti = new EffectOn_Multi();
                    EffectOn_Hit oHit = new EffectOn_Hit(5.0f, 0, SoundName.FIGHT_HIT);
                    oMulti.m_oEffectOn_List.Add(oHit);
                    TaskOrderPowerAttackCloseCombat oCloseCombat = new TaskOrderPowerAttackCloseCombat(
                                                                                               oCharacter, oLayerSolid,
                                                                                               oMulti,
                                                                                               F_DEFAULT_CLOSE_ATTACK_DELAY, F_DEFAULT_CLOSE_ATTACK_COOL_DOWN,
                                                                                               ScriptLocalization.MONSTER_ATTACK
                                                                                               );
                    oTaskPool.AddTask(oCloseCombat);

                    // bleed effect
                    EffectOn_Bleed oEffectOnBlood = new EffectOn_Bleed();
                    oEffectOnBlood.m_fDuration = 30.0f;
                    oEffectOnBlood.m_fDamagePerHit = 1.0f;
                    oEffectOnBlood.m_iFXIndexOnImpact = 36;

                    TaskOrderPowerDistance oTyreMindBleed = new TaskOrderPowerDistance(oCharacter, oLayerSolid, 
                        0.0f, 15.0f, 100.0f,
                                                           ScriptLocalization.MONSTER_PSYCHIC_NEURO_BLEED, oEffectOnBlood);
                    oTaskPool.AddTask(oTyreMindBleed, 100.0f);

                    // Attribut effect
                    EffectOn_Attribut oModifierAttribute = new EffectOn_Attribut();
                    oModifierAttribute.m_fDuration = 20.0f;
                    // 0.33333334f is the float nearest to one third, so the mind factor is set to
                    // about a third.
                    oModifierAttribute.m_oFactorMind = 0.33333334f;
                    oModifierAttribute.m_iFXIndexOnImpact = 37;

                    TaskOrderPowerDistance oTyreSapMind = new TaskOrderPowerDistance(oCharacter, oLayerSolid, 0.0f,
                        17.0f, 100.0f,
                                                           ScriptLocalization.MONSTER_PSYCHIC_NEURO_MIND, oModifierAttribute);
                    oTaskPool.AddTask(oTyreSapMind, 100.0f);


                    // on ajoute tout ça dans la Pool
                    oPowerItemList.Add(new CharacterAI.PowerItem(
                        oTaskPool.GetTask(typeof(TaskOrderPowerAttackCloseCombat)), ActionIconButtonCharacterAction.ActionIconType.ACTION_ATTACK_CLOSE_COMBAT, ActionTargetType.ON_ENNEMY, 1.0f)
                        );
                    // Mind-bleed item, index 1: 0.3 stamina, then 0.3 on oEffectOnBlood's
                    // duration. Mind-sap, index 2: a 0.3 cooldown step, then the endurance
                    // modifier below.
                    oPowerItemList.Add(new CharacterAI.PowerItemLockableUpgradable(
                     oTyreMindBleed, ActionIconButtonCharacterAction.ActionIconType.NEURO_BLEED, ActionTargetType.ON_ENNEMY, 1.0f)
                     );
                    oPowerItemList.Add(new CharacterAI.PowerItemLockableUpgradable(
                     oTyreSapMind, ActionIconButtonCharacterAction.ActionIconType.NEURO_MIND, ActionTargetType.ON_ENNEMY, 1.0f)
                    );

                    // MindBleed
                    (oPowerItemList[1] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeStamina(0.3f));
                    (oPowerItemList[1] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeEffectDuration(oEffectOnBlood, 0.3f));

                    // MindSap
                    (oPowerItemList[2] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeCoolDown(0.3f));
                    // Endurance modifier with factor 0.5, duration 20.0 and chance 0.2 that the
                    // mind-sap power only gains through its second upgrade.
                    EffectOn_Attribut oModifierAttributeUpgrade = new EffectOn_Attribut();

                    oModifierAttributeUpgrade.m_fDuration = 20.0f;
                    oModifierAttributeUpgrade.m_oFactorEndurance = 0.5f;
                    oModifierAttributeUpgrade.m_fChanceSuccess = 0.2f;
                    (oPowerItemList[2] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeAddEffectTarget(oModifierAttributeUpgrade));
                }
                break;      
            // Clown: close combat with a plain hit instead of a multi-effect and its own 0.2 and
            // 4.0 timing, a laugh that applies a weapon-cooldown effect to the caster, and a joke
            // that changes friends' endurance in an area.
            case CharacterType.CLOWN:                  
                {
                    // Close Combat
                    EffectOn_Hit oHit = new EffectOn_Hit(5.0f, 0, SoundName.FIGHT_HIT);
                    TaskOrderPowerAttackCloseCombat oCloseCombat = new TaskOrderPowerAttackCloseCombat(
                                                                                               oCharacter, oLayerSolid,
                                                                                               oHit,
                                                                                               0.2f, 4.0f,
                                                                                               ScriptLocalization.MONSTER_ATTACK
                                                                                               );
                    oTaskPool.AddTask(oCloseCombat, 0.0f);

                    // bloody laugh
                    EffectOn_WeaponCooldown oEffectWeaponCooldown = new EffectOn_WeaponCooldown();
                    oEffectWeaponCooldown.m_fDuration = 15.0f;
                    oEffectWeaponCooldown.m_fCooldownMultiplier = 0.5f;
                    oEffectWeaponCooldown.m_eAttackPowerOrderType = AttackPowerOrderType.CLOSE_COMBAT;

                    TaskOrderPower oBloodyLaugh = new TaskOrderPower(null, oCharacter, oLayerSolid,
                                                                           F_DEFAULT_CLOSE_ATTACK_DELAY, 20.0f, 21.0f,
                                                                           ScriptLocalization.MONSTER_CLOWN_BLOODY_LAUGH);
                    oBloodyLaugh.AddEffectOnSelf(oEffectWeaponCooldown);
                    oBloodyLaugh.m_iFXindexHead = 6;
                    oBloodyLaugh.m_oSoundNameDoPower = SoundName.EVIL_LAUGH;
                    oTaskPool.AddTask(oBloodyLaugh, 120.0f);

                    // Clown scary joke
                    EffectOn_Attribut oScaryJoke = new EffectOn_Attribut();
                    oScaryJoke.m_fDuration = 20.0f;
                    oScaryJoke.m_oFactorEndurance = 1.3f;

                    TaskOrderPowerAreaEffect oScaryJokeArea = new TaskOrderPowerAreaEffect(oCharacter, oLayerSolid, oScaryJoke,
                                                               70.0f,
                                                               F_DEFAULT_CLOSE_ATTACK_DELAY,
                                                               10.0f,
                                                               ScriptLocalization.MONSTER_CLOWN_SCARY_JOKE
                                                               );
                    oScaryJokeArea.m_iFXindexHead = 6;
                    oScaryJokeArea.m_oSoundNameDoPower = SoundName.SCARY_JOKE;
                    oScaryJokeArea.m_oAreaEffectTargetType = ActionTargetType.ON_FRIENDS;
                    oTaskPool.AddTask(oScaryJokeArea, 90.0f);

                    // On ajoute tout ça dans la pool
                    oPowerItemList.Add(new CharacterAI.PowerItem(oCloseCombat,
                            ActionIconButtonCharacterAction.ActionIconType.ACTION_ATTACK_CLOSE_COMBAT, ActionTargetType.ON_ENNEMY, 1.0f));
                    // Both lockable clown items pass 0.5 as their last argument.
                    oPowerItemList.Add(new CharacterAI.PowerItemLockableUpgradable(oBloodyLaugh,
                        ActionIconButtonCharacterAction.ActionIconType.CLOWN_LAUGHT, ActionTargetType.ON_SELF, 0.5f));
                    oPowerItemList.Add(new CharacterAI.PowerItemLockableUpgradable(oScaryJokeArea,
                        ActionIconButtonCharacterAction.ActionIconType.CLOWN_SCARY_JOKE, ActionTargetType.ON_SELF, 0.5f));

                    // On ajoute les amelioration du bloody laugh
                    (oPowerItemList[1] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeEffectWeaponCooldown(oEffectWeaponCooldown, 0.33f));
                    (oPowerItemList[1] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeEffectWeaponCooldown(oEffectWeaponCooldown, 0.25f));
                    // On ajoute les amelioration du scary joke
                    (oPowerItemList[2] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeEffectAttribut_Endurance(oScaryJoke, 0.2f));
                    (oPowerItemList[2] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeEffectAttribut_Endurance(oScaryJoke, 0.5f));
                }
                
                break;      
            // Psychopath: three close-combat tasks of the same type, so all three items take their
            // tasks by reference rather than through a lookup by type.
            case CharacterType.PSYCHOPATH:            
                {     
                    // Close combat
                    EffectOn_Hit oHit = new EffectOn_Hit(5.0f, 0, SoundName.FIGHT_HIT);
                    TaskOrderPowerAttackCloseCombat oCloseCombat = new TaskOrderPowerAttackCloseCombat(
                                                                                               oCharacter, oLayerSolid,
                                                                                               oHit,
                                                                                               0.2f, 
                                                                                               2.8f,
                                                                                               ScriptLocalization.MONSTER_ATTACK
                                                                                               );
                    oTaskPool.AddTask(oCloseCombat, 0.0f);

                    // Psycho bite
                    EffectOn_Bleed oBleed = new EffectOn_Bleed();
                    oBleed.m_fDuration = 30.0f;
                    oBleed.m_fDamagePerHit = 1.0f;
                    oBleed.m_fChanceSuccess = 0.2f;
                    EffectOn_Hit oHitPsychoBite = new EffectOn_Hit(10.0f, 0, SoundName.FIGHT_HIT);
                    EffectOn_Multi oMultitPsychoBiteEffectOn = new EffectOn_Multi();
                    oMultitPsychoBiteEffectOn.m_oEffectOn_List.Add(oHitPsychoBite);
                    oMultitPsychoBiteEffectOn.m_oEffectOn_List.Add(oBleed);
                    TaskOrderPowerAttackCloseCombat oPsychoBiteCloseCombat = new TaskOrderPowerAttackCloseCombat(
                                                                                               oCharacter, oLayerSolid,
                                                                                               oMultitPsychoBiteEffectOn,
                                                                                               0.2f, 2.8f,
                                                                                               ScriptLocalization.ATTACK_PSYCHO_BITE
                                                                                               );
                    oTaskPool.AddTask(oPsychoBiteCloseCombat, 100.0f);

                    // Psycho disarme
                    EffectOn_Disarm oDisarm = new EffectOn_Disarm();
                    oDisarm.m_oSlotType = EquipementSlotType.WEAPON_SLOT;
                    oDisarm.m_bAutoEquipe = true;
                    oDisarm.m_fChanceSuccess = 0.3f;
                    TaskOrderPowerAttackCloseCombat oDisarmCloseCombat = new TaskOrderPowerAttackCloseCombat(
                                                                                               oCharacter, oLayerSolid,
                                                                                               oDisarm,
                                                                                               0.2f, 2.8f,
                                                                                               ScriptLocalization.ATTACK_PSYCHO_DISARM
                                                                                               );
                    oTaskPool.AddTask(oDisarmCloseCombat, 100.0f);

                    // On ajoute tout ça dans la pool
                    oPowerItemList.Add(new CharacterAI.PowerItem(oCloseCombat,
                            ActionIconButtonCharacterAction.ActionIconType.ACTION_ATTACK_CLOSE_COMBAT, ActionTargetType.ON_ENNEMY, 1.0f));
                    oPowerItemList.Add(new CharacterAI.PowerItemLockableUpgradable(oPsychoBiteCloseCombat,
                        ActionIconButtonCharacterAction.ActionIconType.EAR_BITE, ActionTargetType.ON_ENNEMY, 1.0f));
                    oPowerItemList.Add(new CharacterAI.PowerItemLockableUpgradable(oDisarmCloseCombat,
                        ActionIconButtonCharacterAction.ActionIconType.DISARM, ActionTargetType.ON_ENNEMY, 1.0f));

                    // On ajoute les amelioration de la task Bite
                    (oPowerItemList[1] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeSuccessChance(0.3f, oBleed, ScriptLocalization.EFFECT_BLEED));
                    (oPowerItemList[1] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeSuccessChance(0.5f, oBleed, ScriptLocalization.EFFECT_BLEED));

                    // On ajoute les amelioration du disarme
                    (oPowerItemList[2] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeSuccessChance(0.4f, oDisarm, ScriptLocalization.EFFECT_EQUIP_REMOVE));
                    (oPowerItemList[2] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeSuccessChance(0.6f, oDisarm, ScriptLocalization.EFFECT_EQUIP_REMOVE));
                 
                    
                }
                break;      
            // Succubus: close combat, a life steal that hits an enemy for 30.0 while healing 30.0
            // through AddEffectOnSelf, and a life gift that heals friends in an area for 10.0
            // while a 10.0 hit goes on the caster's own side.
            case CharacterType.SUCCUBUS:         
                {               
                    // Close combat
                    EffectOn_Hit oHit = new EffectOn_Hit(5.0f, 0, SoundName.FIGHT_HIT);
                    TaskOrderPowerAttackCloseCombat oCloseCombat = new TaskOrderPowerAttackCloseCombat(
                                                                                               oCharacter, oLayerSolid,
                                                                                               oHit,
                                                                                               0.2f,
                                                                                               4.0f,
                                                                                               ScriptLocalization.MONSTER_ATTACK
                                                                                               );
                    oTaskPool.AddTask(oCloseCombat, 0.0f);

                    // Succubus life steal
                    EffectOn_Hit oLifeStealHitOnTarget = new EffectOn_Hit(30.0f, 0, SoundName.SUCCUBUS_SUCK);
                    EffectOn_Heal oLifeStealHealOnActorTarget = new EffectOn_Heal(30.0f);
                    oLifeStealHitOnTarget.m_iFXIndexOnImpact = 56;
                    oLifeStealHealOnActorTarget.m_iFXIndexOnImpact = 57;

                    TaskOrderPowerDistance oLifeStealTaskOnTarget = new TaskOrderPowerDistance(oCharacter, oLayerSolid,
                        0.0f, 15.0f, 60.0f,
                                                           ScriptLocalization.MONSTER_SUCCUBUS_LIFE_STEAL, oLifeStealHitOnTarget);
                    oLifeStealTaskOnTarget.AddEffectOnSelf(oLifeStealHealOnActorTarget);
                    oTaskPool.AddTask(oLifeStealTaskOnTarget, 100.0f);


                    // Succubus give
                    EffectOn_Heal oGiveLifeHeal = new EffectOn_Heal(10.0f);
                    EffectOn_Hit oGiveLifeHit = new EffectOn_Hit(10.0f, 0, SoundName.SUCCUBUS_HEAL);
                    oGiveLifeHit.m_iFXIndexOnImpact = 55;

                    TaskOrderPowerAreaEffect oGiveLifeSuccubTask = new TaskOrderPowerAreaEffect(oCharacter, oLayerSolid, oGiveLifeHeal,
                                                       60.0f,
                                                       F_DEFAULT_CLOSE_ATTACK_DELAY, 30.0f,
                                                       ScriptLocalization.MONSTER_SUCCUBUS_REDISTRIBUTE);
                    // m_bIgnoreCaster is set so the caster is not among the area's heal targets.
                    oGiveLifeSuccubTask.m_bIgnoreCaster = true;
                    oGiveLifeSuccubTask.AddEffectOnSelf(oGiveLifeHit);
                    oGiveLifeSuccubTask.m_oAreaEffectTargetType = ActionTargetType.ON_FRIENDS;
                    oTaskPool.AddTask(oGiveLifeSuccubTask, 50.0f);

                    // On ajoute tout ça dans la pool
                    oPowerItemList.Add(new CharacterAI.PowerItem(oCloseCombat,
                        ActionIconButtonCharacterAction.ActionIconType.ACTION_ATTACK_CLOSE_COMBAT, ActionTargetType.ON_ENNEMY, 1.0f));

                    // Each damage-heal upgrade receives both halves of its power, so hit and heal
                    // are raised by the same amount: 30 then 60 for the steal, 20 then 30 for the
                    // gift.
                    oPowerItemList.Add(new CharacterAI.PowerItemLockableUpgradable(oLifeStealTaskOnTarget,
                        ActionIconButtonCharacterAction.ActionIconType.SUCCUBUS_SUCK_LIFE, ActionTargetType.ON_ENNEMY, 0.5f));

                    oPowerItemList.Add(new CharacterAI.PowerItemLockableUpgradable(oGiveLifeSuccubTask,
                        ActionIconButtonCharacterAction.ActionIconType.SUCCUBUS_OFFER_LIFE, ActionTargetType.ON_SELF, 0.5f));

                    // On ajoute les amelioration de la task OnTarget
                    (oPowerItemList[1] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeEffectDamageHeal(oLifeStealHitOnTarget, oLifeStealHealOnActorTarget, 30));
                    (oPowerItemList[1] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeEffectDamageHeal(oLifeStealHitOnTarget, oLifeStealHealOnActorTarget, 60));

                    // On ajoute les amelioration de la task give
                    (oPowerItemList[2] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeEffectDamageHeal(oGiveLifeHit, oGiveLifeHeal, 20));
                    (oPowerItemList[2] as CharacterAI.PowerItemLockableUpgradable).m_oUpgrade.Add(new CharacterAI.PowerUpgradeEffectDamageHeal(oGiveLifeHit, oGiveLifeHeal, 30));
                }
                break;

            #endregion 
            #region HUNTERS

            // First hunter type: close combat plus a thrown machete hitting for 30.0. Both are
            // plain PowerItem entries, so ConfigureAddFightLevel never spends points on them.
            case CharacterType.FIRST_HUNTER_ID:
                {
                    EffectOn_Multi oMulti = new EffectOn_Multi();
                    EffectOn_Hit oHit = new EffectOn_Hit(15.0f, 0, SoundName.FIGHT_HIT);
                    oMulti.m_oEffectOn_List.Add(oHit);
                    TaskOrderPowerAttackCloseCombat oCloseCombat = new TaskOrderPowerAttackCloseCombat(oCharacter, oLayerSolid,
                                                                                               oMulti,
                                                                                               F_DEFAULT_CLOSE_ATTACK_DELAY, F_DEFAULT_CLOSE_ATTACK_COOL_DOWN,
                                                                                               ScriptLocalization.MONSTER_ATTACK
                                                                                               );
                    oTaskPool.AddTask(oCloseCombat);

                    
                    EffectOn_Hit oHitThrowingAxe = new EffectOn_Hit(30.0f, 0, SoundName.FIGHT_HIT);
                    // The throw task is built inline without a local, so its item finds it again
                    // with GetTask by type.
                    oTaskPool.AddTask(new TaskOrderPowerAttackThrowProjectile(oCharacter, (int)ObjectOnMapType.PROJECTILE_MACHETE,
                                                                                                            oLayerSolid, 0.0f, 5.0f, 300, 120,
                                                                                                            false, ScriptLocalization.MONSTER_THROW_AXE, oHitThrowingAxe), 0.0f);

                    oPowerItemList.Add(new CharacterAI.PowerItem(
                        oTaskPool.GetTask(typeof(TaskOrderPowerAttackCloseCombat)), ActionIconButtonCharacterAction.ActionIconType.ACTION_ATTACK_CLOSE_COMBAT, ActionTargetType.ON_ENNEMY, 1.0f
                        ));
                    oPowerItemList.Add(new CharacterAI.PowerItem(
                        oTaskPool.GetTask(typeof(TaskOrderPowerAttackThrowProjectile)), ActionIconButtonCharacterAction.ActionIconType.MACHETE_SIMPLE, ActionTargetType.ON_ENNEMY, 20.0f
                        ));
                    
                }
                break;      
            case CharacterType.HUNTER_NEED_TO_BE_RECYCLE:        
                break;      
            // Exorcist priest: a 3.0 close hit and a thrown holy bomb hitting for 20.0; both items
            // are plain and cannot be unlocked or upgraded.
            case CharacterType.EXORCIST_PRIEST:        
                {
                    // Close combat
                    EffectOn_Hit oHit = new EffectOn_Hit(3.0f, 0, SoundName.FIGHT_HIT);
                    oHit.m_oSoundOnImpact = SoundName.FIGHT_HIT;
                    TaskOrderPowerAttackCloseCombat oCloseCombat = new TaskOrderPowerAttackCloseCombat(oCharacter, oLayerSolid,
                                                                                               oHit,
                                                                                               F_DEFAULT_CLOSE_ATTACK_DELAY, F_DEFAULT_CLOSE_ATTACK_COOL_DOWN,
                                                                                               ScriptLocalization.MONSTER_ATTACK
                                                                                               );
                    oTaskPool.AddTask(oCloseCombat);

                    // Exorcist kill
                    EffectOn_Hit oHitOnTarget = new EffectOn_Hit(20.0f, 0, SoundName.FIGHT_HIT);
                    oHitOnTarget.m_oSoundOnImpact = SoundName.FIGHT_HIT;
                    TaskOrderPowerAttackThrowProjectile oThrowObject = new TaskOrderPowerAttackThrowProjectile(oCharacter, (int)ObjectOnMapType.PROJECTILE_HOLY_BOMB,
                                                                          oLayerSolid, 2.0f, 1.0f,
                                                                          120.0f, 70.0f,
                                                                          true, ScriptLocalization.MONSTER_THROW_AXE, oHitOnTarget);
                    oThrowObject.m_oSoundNameBeginDelay = SoundName.WEAPON_THROW;
                    oTaskPool.AddTask(oThrowObject, 50.0f);

                    oPowerItemList.Add(new CharacterAI.PowerItem(
                        oTaskPool.GetTask(typeof(TaskOrderPowerAttackCloseCombat)), ActionIconButtonCharacterAction.ActionIconType.ACTION_ATTACK_CLOSE_COMBAT, ActionTargetType.ON_ENNEMY, 1.0f
                        ));
                    oPowerItemList.Add(new CharacterAI.PowerItem(
                        oThrowObject, ActionIconButtonCharacterAction.ActionIconType.BOMB, ActionTargetType.AUTO_TARGET, 20.0f
                        ));
                    
                }
                break;      
            // The villager, policeman, redneck and templar cases differ only in hit damage, from
            // 2.0 to 10.0, and each gives one plain close-combat item with the 0.2 and 2.8 timing
            // and 10.0 as the item's last argument.
            case CharacterType.VILLAGER_FLAME:         
                {            
                    EffectOn_Hit oHit = new EffectOn_Hit(3.0f, 0, SoundName.FIGHT_HIT);
                    TaskOrderPowerAttackCloseCombat oCloseCombat = new TaskOrderPowerAttackCloseCombat(
                                                                                               oCharacter, oLayerSolid,
                                                                                               oHit,
                                                                                               0.2f,
                                                                                               2.8f,
                                                                                               ScriptLocalization.MONSTER_ATTACK
                                                                                               );
                    oTaskPool.AddTask(oCloseCombat, 0.0f);

                    oPowerItemList.Add(new CharacterAI.PowerItem(oCloseCombat,
                            ActionIconButtonCharacterAction.ActionIconType.ACTION_ATTACK_CLOSE_COMBAT, ActionTargetType.ON_ENNEMY, 10.0f));
                }
                break;      
            case CharacterType.VILLAGER_FORK:          
                { 
                    EffectOn_Hit oHit = new EffectOn_Hit(2.0f, 0, SoundName.FIGHT_HIT);
                    TaskOrderPowerAttackCloseCombat oCloseCombat = new TaskOrderPowerAttackCloseCombat(
                                                                                               oCharacter, oLayerSolid,
                                                                                               oHit,
                                                                                               0.2f,
                                                                                               2.8f,
                                                                                               ScriptLocalization.MONSTER_ATTACK
                                                                                               );
                    oTaskPool.AddTask(oCloseCombat, 0.0f);

                    oPowerItemList.Add(new CharacterAI.PowerItem(oCloseCombat,
                            ActionIconButtonCharacterAction.ActionIconType.ACTION_ATTACK_CLOSE_COMBAT, ActionTargetType.ON_ENNEMY, 10.0f));
                }
                break;      
            case CharacterType.POLICEMAN_GUN:          
                {
                    EffectOn_Hit oHit = new EffectOn_Hit(4.0f, 0, SoundName.FIGHT_HIT);
                    TaskOrderPowerAttackCloseCombat oCloseCombat = new TaskOrderPowerAttackCloseCombat(
                                                                                               oCharacter, oLayerSolid,
                                                                                               oHit,
                                                                                               0.2f,
                                                                                               2.8f,
                                                                                               ScriptLocalization.MONSTER_ATTACK
                                                                                               );
                    oTaskPool.AddTask(oCloseCombat, 0.0f);

                    oPowerItemList.Add(new CharacterAI.PowerItem(oCloseCombat,
                            ActionIconButtonCharacterAction.ActionIconType.ACTION_ATTACK_CLOSE_COMBAT, ActionTargetType.ON_ENNEMY, 10.0f));
                }
                break;      
            case CharacterType.POLICEMAN_BATON:                   
                {  
                    EffectOn_Hit oHit = new EffectOn_Hit(4.0f, 0, SoundName.FIGHT_HIT);
                    TaskOrderPowerAttackCloseCombat oCloseCombat = new TaskOrderPowerAttackCloseCombat(
                                                                                               oCharacter, oLayerSolid,
                                                                                               oHit,
                                                                                               0.2f,
                                                                                               2.8f,
                                                                                               ScriptLocalization.MONSTER_ATTACK
                                                                                               );
                    oTaskPool.AddTask(oCloseCombat, 0.0f);

                    oPowerItemList.Add(new CharacterAI.PowerItem(oCloseCombat,
                            ActionIconButtonCharacterAction.ActionIconType.ACTION_ATTACK_CLOSE_COMBAT, ActionTargetType.ON_ENNEMY, 10.0f));
                }
                break;      
            case CharacterType.REDNECK:  
                {
                    EffectOn_Hit oHit = new EffectOn_Hit(4.0f, 0, SoundName.FIGHT_HIT);
                    TaskOrderPowerAttackCloseCombat oCloseCombat = new TaskOrderPowerAttackCloseCombat(
                                                                                               oCharacter, oLayerSolid,
                                                                                               oHit,
                                                                                               0.2f,
                                                                                               2.8f,
                                                                                               ScriptLocalization.MONSTER_ATTACK
                                                                                               );
                    oTaskPool.AddTask(oCloseCombat, 0.0f);

                    oPowerItemList.Add(new CharacterAI.PowerItem(oCloseCombat,
                            ActionIconButtonCharacterAction.ActionIconType.ACTION_ATTACK_CLOSE_COMBAT, ActionTargetType.ON_ENNEMY, 10.0f));
                }
                break;      
            case CharacterType.REDNECK_STRONG:         
                {
                    EffectOn_Hit oHit = new EffectOn_Hit(6.0f, 0, SoundName.FIGHT_HIT);
                    TaskOrderPowerAttackCloseCombat oCloseCombat = new TaskOrderPowerAttackCloseCombat(
                                                                                               oCharacter, oLayerSolid,
                                                                                               oHit,
                                                                                               0.2f,
                                                                                               2.8f,
                                                                                               ScriptLocalization.MONSTER_ATTACK
                                                                                               );
                    oTaskPool.AddTask(oCloseCombat, 0.0f);

                    oPowerItemList.Add(new CharacterAI.PowerItem(oCloseCombat,
                            ActionIconButtonCharacterAction.ActionIconType.ACTION_ATTACK_CLOSE_COMBAT, ActionTargetType.ON_ENNEMY, 10.0f));
                }
                break;      
            // The priest's only power is a ranged heal of 100.0 whose item uses EXCLUDE_CONTEXTUAL
            // as its target type; it gets no close-combat item.
            case CharacterType.PRIEST:                 
                {
                    EffectOn_Hit oHit = new EffectOn_Hit(6.0f, 0, SoundName.FIGHT_HIT);
                    EffectOn_Heal oHeal = new EffectOn_Heal(100.0f);
                    oHeal.m_iFXIndexOnImpact = 36;
                    TaskOrderPowerDistance oHelthBless = new TaskOrderPowerDistance(oCharacter, oLayerSolid,
                                                                                               0.0f, 10.0f,
                                                                                               100.0f,
                                                                                               ScriptLocalization.ATTACK_HEALING_BLESS, oHeal);
                    oTaskPool.AddTask(oHelthBless, 100);
                    oPowerItemList.Add(new CharacterAI.PowerItem(oHelthBless,
                            ActionIconButtonCharacterAction.ActionIconType.HOLLY_HEAL, ActionTargetType.EXCLUDE_CONTEXTUAL, 10.0f));
                }
                break;      
            case CharacterType.TEMPLAR:              
                {
                    EffectOn_Hit oHit = new EffectOn_Hit(10.0f, 0, SoundName.FIGHT_HIT);
                    TaskOrderPowerAttackCloseCombat oCloseCombat = new TaskOrderPowerAttackCloseCombat(
                                                                                               oCharacter, oLayerSolid,
                                                                                               oHit,
                                                                                               0.2f,
                                                                                               2.8f,
                                                                                               ScriptLocalization.MONSTER_ATTACK
                                                                                               );
                    oTaskPool.AddTask(oCloseCombat, 0.0f);

                    oPowerItemList.Add(new CharacterAI.PowerItem(oCloseCombat,
                            ActionIconButtonCharacterAction.ActionIconType.ACTION_ATTACK_CLOSE_COMBAT, ActionTargetType.ON_ENNEMY, 10.0f));
                }
                break;  
            // Five types share one body through stacked case labels: a 2.0 close hit with the
            // common 0.2 and 2.8 timing.
            case CharacterType.ASH:
            case CharacterType.LAURIE:
            case CharacterType.GINNY:
            case CharacterType.SURVIVOR:
            case CharacterType.VILLAGER:
                {
                    EffectOn_Hit oHit = new EffectOn_Hit(2.0f, 0, SoundName.FIGHT_HIT);
                    TaskOrderPowerAttackCloseCombat oCloseCombat = new TaskOrderPowerAttackCloseCombat(
                                                                                               oCharacter, oLayerSolid,
                                                                                               oHit,
                                                                                               0.2f,
                                                                                               2.8f,
                                                                                               ScriptLocalization.MONSTER_ATTACK
                                                                                               );
                    oTaskPool.AddTask(oCloseCombat, 0.0f);

                    oPowerItemList.Add(new CharacterAI.PowerItem(oCloseCombat,
                            ActionIconButtonCharacterAction.ActionIconType.ACTION_ATTACK_CLOSE_COMBAT, ActionTargetType.ON_ENNEMY, 10.0f));
                }
                break;
         
            #endregion
            #region FOREST_CREATURE

            // First forest creature type: a bite plus a thrown web lasting 0.3 in-game hours, both
            // as plain items.
            case CharacterType.FIRST_FOREST_CREATURE_ID:  
                {
                    EffectOn_Multi oMulti = new EffectOn_Multi();
                    EffectOn_Hit oHit = new EffectOn_Hit(5.0f, 0, SoundName.SPIDER_ATTACK);
                    oMulti.m_oEffectOn_List.Add(oHit);
                    TaskOrderPowerAttackCloseCombat oCloseCombat = new TaskOrderPowerAttackCloseCombat(oCharacter, oLayerSolid,
                                                                                               oMulti,
                                                                                               F_DEFAULT_CLOSE_ATTACK_DELAY, F_DEFAULT_CLOSE_ATTACK_COOL_DOWN,
                                                                                               ScriptLocalization.ATTACK_BITE
                                                                                               );
                    oTaskPool.AddTask(oCloseCombat);

                    EffectOn_Web oClassicWeb = new EffectOn_Web(DayNight.HourToInGameSecond(0.3f));

                    TaskOrderPowerAttackThrowProjectile oThrowObject = new TaskOrderPowerAttackThrowProjectile(oCharacter, (int)ObjectOnMapType.PROJECTILE_SPIDER_WEB,
                                                                                                           oLayerSolid, 1.0f, 1.0f, 200, 100,
                                                                                                           true, ScriptLocalization.ATTACK_WEB, oClassicWeb);
                    oThrowObject.m_oSoundNameBeginDelay = SoundName.SPIDER_FIRE_WEB;
                    oThrowObject.m_oSoundNameDoPower = SoundName.SPIDER_WEB;
                    oTaskPool.AddTask(oThrowObject, 30.0f);

                    oPowerItemList.Add(new CharacterAI.PowerItem(oTaskPool.GetTask(typeof(TaskOrderPowerAttackCloseCombat)),
                        ActionIconButtonCharacterAction.ActionIconType.ACTION_ATTACK_CLOSE_COMBAT, ActionTargetType.ON_ENNEMY, 1.0f)
                        );
                    oPowerItemList.Add(new CharacterAI.PowerItem(oTaskPool.GetTask(typeof(TaskOrderPowerAttackThrowProjectile)), ActionIconButtonCharacterAction.ActionIconType.ACTION_ATTACK_CLOSE_COMBAT, ActionTargetType.ON_ENNEMY, 5.0f)
                        );
                }

                break;      
            // Small spider: one bite whose multi-effect carries poison at 1.0 per hit for 0.3
            // in-game hours together with a 1.0 hit.
            case CharacterType.SPIDER_SMALL:         
                {
                    EffectOn_Multi oMulti = new EffectOn_Multi();

                    EffectOn_Poison oPoison = new EffectOn_Poison();
                    oPoison.m_fDamagePerHit = 1.0f;
                    oPoison.m_fDuration = DayNight.HourToInGameSecond(0.3f);
                    oMulti.m_oEffectOn_List.Add(oPoison);

                    EffectOn_Hit oHit = new EffectOn_Hit(1.0f, 0, SoundName.SPIDER_ATTACK);
                    oMulti.m_oEffectOn_List.Add(oHit);

                    TaskOrderPowerAttackCloseCombat oCloseCombat = new TaskOrderPowerAttackCloseCombat(oCharacter, oLayerSolid,
                                                                                               oMulti,
                                                                                               F_DEFAULT_CLOSE_ATTACK_DELAY, F_DEFAULT_CLOSE_ATTACK_COOL_DOWN,
                                                                                               ScriptLocalization.ATTACK_POISON_BITE
                                                                                               );
                    oTaskPool.AddTask(oCloseCombat);

                    oPowerItemList.Add(new CharacterAI.PowerItem(oTaskPool.GetTask(typeof(TaskOrderPowerAttackCloseCombat)),
                        ActionIconButtonCharacterAction.ActionIconType.ACTION_ATTACK_CLOSE_COMBAT, ActionTargetType.ON_ENNEMY, 1.0f));
                }

                break;      
            case CharacterType.RAT_COMMON:         
                { 
                    EffectOn_Multi oMulti = new EffectOn_Multi();
                    EffectOn_Hit oHit = new EffectOn_Hit(6.0f, 0, SoundName.FIGHT_HIT);
                    oMulti.m_oEffectOn_List.Add(oHit);
                    TaskOrderPowerAttackCloseCombat oCloseCombat = new TaskOrderPowerAttackCloseCombat(oCharacter, oLayerSolid,
                                                                                               oMulti,
                                                                                               F_DEFAULT_CLOSE_ATTACK_DELAY, F_DEFAULT_CLOSE_ATTACK_COOL_DOWN,
                                                                                               ScriptLocalization.ATTACK_BITE
                                                                                               );
                    oTaskPool.AddTask(oCloseCombat);

                    oPowerItemList.Add(new CharacterAI.PowerItem(oTaskPool.GetTask(typeof(TaskOrderPowerAttackCloseCombat)),
                        ActionIconButtonCharacterAction.ActionIconType.ACTION_ATTACK_CLOSE_COMBAT, ActionTargetType.ON_ENNEMY, 1.0f));
                }
                break;     
            // Tree monster: a single 30.0 hit with its own 1.0 and 5.0 timing values in place of
            // the defaults.
            case CharacterType.TREE_MONSTER:         
                {
                    EffectOn_Multi oMulti = new EffectOn_Multi();
                    EffectOn_Hit oHit = new EffectOn_Hit(30.0f, 0, SoundName.MONSTER_TREE_ATTACK);
                    oMulti.m_oEffectOn_List.Add(oHit);
                    TaskOrderPowerAttackCloseCombat oCloseCombat = new TaskOrderPowerAttackCloseCombat(
                                                                                               oCharacter, oLayerSolid,
                                                                                               oMulti,
                                                                                               1.0f,
                                                                                               5.0f,
                                                                                               ScriptLocalization.ATTACK_PITCHFORK
                                                                                               );
                    oTaskPool.AddTask(oCloseCombat, 0.0f);
                    oPowerItemList.Add(new CharacterAI.PowerItem(oCloseCombat,
                            ActionIconButtonCharacterAction.ActionIconType.ACTION_ATTACK_CLOSE_COMBAT, ActionTargetType.ON_ENNEMY, 10.0f));
                }
                break;   

            #endregion
            // Types without a case here get no type-specific powers, so their power list holds
            // only what was added above the switch, if anything.
            default: break;
        }
    }

    /// <summary>
    /// Unlocks powers that some types start with. Only SKELETON is handled: its list holds the bone
    /// throw alone at index 0, which is unlocked on every configure, followed by an assertion that
    /// the item's task is a projectile throw. Any change to the skeleton's item order in
    /// ConfigureFight must keep the throw first.
    /// </summary>
    private void ConfigureDefaultPowerUnlock(Character oCharacter)
    {
        switch (oCharacter.m_eCharacterType)
        {

            case CharacterType.SKELETON:
                (oCharacter.m_oCharaterAI.m_oPowerItemList[0]  as CharacterAI.PowerItemLockableUpgradable).UnLock();
                // The assertion follows the unlock and checks the same index, so a reordered list
                // fails here after the wrong item was already unlocked.
                Error.Assert(oCharacter.m_oCharaterAI.m_oPowerItemList[0].m_oTask is TaskOrderPowerAttackThrowProjectile);
                break;


            default:
                break;
        }
    }

    /// <summary>
    /// Resets the slot count, then adds weapon, wear and consumable slots with counts from the
    /// table row; Configure runs this before the default weapon is equipped.
    /// </summary>
    private void ConfigureEquipementSlot(Character oCharacter)
    {
        oCharacter.m_oCharacterEquipementSlots.ResetNbSlot();
        oCharacter.m_oCharacterEquipementSlots.AddSlot(EquipementSlotType.WEAPON_SLOT, CharacterDataBase.Instance.Rows[oCharacter.m_eCharacterType]._NbWeaponSlot);
        oCharacter.m_oCharacterEquipementSlots.AddSlot(EquipementSlotType.WEAR_SLOT, CharacterDataBase.Instance.Rows[oCharacter.m_eCharacterType]._NbWearSlot);
        oCharacter.m_oCharacterEquipementSlots.AddSlot(EquipementSlotType.CONSUMABLE_SLOT, CharacterDataBase.Instance.Rows[oCharacter.m_eCharacterType]._NbConsumableSlot);
    }

    private void ConfigureDefaultWeapon(Character oCharacter)
    {
        // Types whose row names NO_OBJECT as default weapon get no weapon.
        if (CharacterDataBase.Instance.Rows[oCharacter.m_eCharacterType]._DefaultWeapon != ObjectOnMapType.NO_OBJECT)
        {
            // A free instance of the weapon type is taken from the object manager, its quantity
            // set to 1 and equipped through its weapon component, so the object must carry both
            // ObjectOnMapQuantityType and ObjectOnMapFuncEquipementWeapon.
            GameObject oWeapon = ObjectOnMapManager.m_sObjectOnMapManager.GetFreeGameObject((int)(CharacterDataBase.Instance.Rows[oCharacter.m_eCharacterType]._DefaultWeapon));
            oWeapon.GetComponent<ObjectOnMapQuantityType>().m_iQuantity = 1;
            oCharacter.m_oCharacterEquipementSlots.Equipe(oWeapon.GetComponent<ObjectOnMapFuncEquipementWeapon>());
        }
    }
}
