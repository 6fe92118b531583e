/*
 * Base spawner that keeps, for each SpanwConfig, a list of living creatures, refilled on a timer
 * up to a maximum. OnEnable starts the initial spawns and one looping coroutine per config.
 * Subclasses decide where a creature appears through the abstract SpawnCreature overload and may
 * veto spawns with CheckCreatureSpawnValidity. Each spawned creature's disable event removes it
 * from its list. Lists and timers are saved; on load, creature IDs are registered with the
 * character resolver and turned back into references in ResolveRef.
 */
using Newtonsoft.Json.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class SpanwConfig
{
    public CharacterType m_eCharacterType = CharacterType.SPIDER_SMALL;

    public int m_iMaxCreature = 10;
    public int m_iSpawnAtStart = 0;
    [HideInInspector]
    public float m_fTimeLeftBeforSpawn;

    public float m_fDeltaTimeHourBetweenCreatureCreate = 10;
    public float m_fDeltaTimeHourBetweenCreatureCreateRandom = 2;

    /// <summary>
    /// Creatures from this config still alive. Its count is checked against m_iMaxCreature.
    /// </summary>
    public List<Character> m_oCreaturesListSpawned = new List<Character>();
}

public abstract class ObjectOnMapSpawnCreature : ObjectOnMap
{
    public SpanwConfig[] m_oForestCreatureSpawnConfig;
    
    public override void OnEnable()
    {
        base.OnEnable();

        for (int iCreature = 0; iCreature < m_oForestCreatureSpawnConfig.Length; iCreature++)
        {
            // One delayed initial spawn is started per m_iSpawnAtStart. The count is then zeroed.
            for (int iInitialSpawn = m_oForestCreatureSpawnConfig[iCreature].m_iSpawnAtStart; iInitialSpawn > 0; iInitialSpawn--)
            {
                StartCoroutine(SpawningCreatureInit(iCreature));
            }
            m_oForestCreatureSpawnConfig[iCreature].m_iSpawnAtStart = 0;

            StartCoroutine(SpawningCreature(iCreature));
        }        
    }

    /// <summary>
    /// Spawn function
    /// </summary>
    abstract public Character SpawnCreature(CharacterType oCharacterType);

    public override void SetPosition(Vector3 vPosition)
    {
        base.SetPosition(vPosition);

        SpriteDepth oSpriteDepth = GetComponentInChildren<SpriteDepth>();
        if (oSpriteDepth != null)
        {
            oSpriteDepth.UpdateDepthDefault();
        }
    }

    /// <summary>
    /// Default allows every spawn. Overrides can block spawns in both the initial and the timed
    /// paths.
    /// </summary>
    virtual protected bool CheckCreatureSpawnValidity()
    {
        return true;
    }
    private IEnumerator SpawningCreatureInit(int iIndex)
    {
        yield return null;
        if (CheckCreatureSpawnValidity())
        {
            SpawnCreature(iIndex);
            m_oForestCreatureSpawnConfig[iIndex].m_iSpawnAtStart--;
        }
    }

    private IEnumerator SpawningCreature(int iIndex)
    {
        yield return null; // attendre le oOnMapObjectUpdate du creature
        yield return null; // attendre le loadMaping de chacun
        while (true)
        {
            // Counts down by scaled frame time, one frame at a time.
            while (m_oForestCreatureSpawnConfig[iIndex].m_fTimeLeftBeforSpawn > 0)
            {
                m_oForestCreatureSpawnConfig[iIndex].m_fTimeLeftBeforSpawn -= Time.deltaTime;
                yield return null;
            }

            if (m_oForestCreatureSpawnConfig[iIndex].m_oCreaturesListSpawned.Count < m_oForestCreatureSpawnConfig[iIndex].m_iMaxCreature && CheckCreatureSpawnValidity())
            {
                SpawnCreature(iIndex);
                // After a successful spawn the wait restarts, so the spawner keeps refilling up to
                // the maximum.
                m_oForestCreatureSpawnConfig[iIndex].m_fTimeLeftBeforSpawn = DayNight.HourToInGameSecond(m_oForestCreatureSpawnConfig[iIndex].m_fDeltaTimeHourBetweenCreatureCreate)
                        + DayNight.HourToInGameSecond(m_oForestCreatureSpawnConfig[iIndex].m_fDeltaTimeHourBetweenCreatureCreateRandom * Random.value);
            }
            else
            {
                // When the list is full or the spawn is vetoed, the wait is still restarted, so
                // the check comes back after the interval rather than every frame. For example, an
                // interval of 10 hours with a random part of 2 and Random.value 0.5 gives the
                // in-game seconds for 10 hours plus those for 1 hour.
                m_oForestCreatureSpawnConfig[iIndex].m_fTimeLeftBeforSpawn = DayNight.HourToInGameSecond(m_oForestCreatureSpawnConfig[iIndex].m_fDeltaTimeHourBetweenCreatureCreate)
                        + DayNight.HourToInGameSecond(m_oForestCreatureSpawnConfig[iIndex].m_fDeltaTimeHourBetweenCreatureCreateRandom * Random.value);
            }
        }
    }

    /// <summary>
    /// Records the creature and subscribes to its disable event, so it leaves the list and frees a
    /// slot for refilling.
    /// </summary>
    private void SpawnCreature(int iIndex)
    {
        Character oCharacter = SpawnCreature(m_oForestCreatureSpawnConfig[iIndex].m_eCharacterType);
        m_oForestCreatureSpawnConfig[iIndex].m_oCreaturesListSpawned.Add(oCharacter);
        oCharacter.m_oCallDisable += OnCreatureDisable;
    }

    /// <summary>
    /// Searches every config, unsubscribes and removes the first match, then returns. A creature
    /// not found is ignored.
    /// </summary>
    private void OnCreatureDisable(Character oCharacter)
    {
        for (int iList = 0; iList < m_oForestCreatureSpawnConfig.Length; iList++)
        {
            for (int iIndex = 0; iIndex < m_oForestCreatureSpawnConfig[iList].m_oCreaturesListSpawned.Count; iIndex++)
            {
                if (m_oForestCreatureSpawnConfig[iList].m_oCreaturesListSpawned[iIndex] == oCharacter)
                {
                    m_oForestCreatureSpawnConfig[iList].m_oCreaturesListSpawned[iIndex].m_oCallDisable -= OnCreatureDisable;
                    m_oForestCreatureSpawnConfig[iList].m_oCreaturesListSpawned.RemoveAt(iIndex);
                    return;
                }
            }
        }
    }

    public override void AddData(JObject oData)
    {
        base.AddData(oData);
        JArray oCreatureArrayTypeList = new JArray();
        // NestList holds one array per config, by index. Each entry stores a creature's unique ID
        // under "CreatureName" plus the config index.
        oData.Add("NestList", oCreatureArrayTypeList);
        for (int iCreatureList = 0; iCreatureList < m_oForestCreatureSpawnConfig.Length; iCreatureList++)
        {
            JArray oCreatureArray = new JArray();
            oCreatureArrayTypeList.Add(oCreatureArray);
            for (int iCreature = 0; iCreature < m_oForestCreatureSpawnConfig[iCreatureList].m_oCreaturesListSpawned.Count; iCreature++)
            {
                JObject oCreatureData = new JObject();
                oCreatureData["CreatureName" + iCreatureList] = m_oForestCreatureSpawnConfig[iCreatureList].m_oCreaturesListSpawned[iCreature].sUniqueID;
                oCreatureArray.Add(oCreatureData);
            }
        }

        JArray oForestCreatureTimeBeforeSpawn = new JArray();
        oData.Add("ForestCreatureTimeList", oForestCreatureTimeBeforeSpawn);
        for (int iCreatureList = 0; iCreatureList < m_oForestCreatureSpawnConfig.Length; iCreatureList++)
        {
            var variableJObject = new JObject();
            variableJObject["ForestCreatureTimeBeforeSpawn"] = JToken.FromObject(m_oForestCreatureSpawnConfig[iCreatureList].m_fTimeLeftBeforSpawn);
            variableJObject["m_iSpawnAtStart"] = JToken.FromObject(m_oForestCreatureSpawnConfig[iCreatureList].m_iSpawnAtStart);
            // The countdown is written under two keys. On load, the later key overwrites the
            // earlier one.
            variableJObject["m_fTimeLeftBeforSpawn"] = JToken.FromObject(m_oForestCreatureSpawnConfig[iCreatureList].m_fTimeLeftBeforSpawn);
            oForestCreatureTimeBeforeSpawn.Add(variableJObject);
        }
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);
        JToken oJson;
        // Saved IDs are only registered here. The lists are filled in ResolveRef, once all
        // characters exist.
        if (oData.TryGetValue("NestList", out oJson))
        {
            var variableNestList = oJson as JArray;
            int iCreatureList = 0;
            foreach (var variableJToken in variableNestList)
            {
                var creatureArray = variableJToken as JArray;
                foreach (var creatureToken in creatureArray)
                {
                    Character.m_sCharacterResolve.ReadRefTokenTemp(this, creatureToken as JObject, "CreatureName" + iCreatureList);
                }
                iCreatureList++;
            }
        }

        if (oData.TryGetValue("ForestCreatureTimeList", out oJson))
        {
            var variableForestCreatureTimeBeforeSpawn = oJson as JArray;
            int iCreatureList = 0;
            // Saved entries are matched to configs by position, so their order must follow
            // m_oForestCreatureSpawnConfig.
            foreach (var variableForestCreatureTimeBeforeSpawnToken in variableForestCreatureTimeBeforeSpawn)
            {
                var variableTimeData = variableForestCreatureTimeBeforeSpawnToken as JObject;
                if (variableTimeData != null)
                {
                    variableTimeData.GetDataVerif("ForestCreatureTimeBeforeSpawn", ref m_oForestCreatureSpawnConfig[iCreatureList].m_fTimeLeftBeforSpawn);
                    variableTimeData.GetDataVerif("m_iSpawnAtStart", ref m_oForestCreatureSpawnConfig[iCreatureList].m_iSpawnAtStart);
                    variableTimeData.GetDataVerif("m_fTimeLeftBeforSpawn", ref m_oForestCreatureSpawnConfig[iCreatureList].m_fTimeLeftBeforSpawn);
                }
                iCreatureList++;
            }
        }
    }

    public override void ResolveRef()
    {
        base.ResolveRef();
        
        for (int iCreatureList = 0; iCreatureList < m_oForestCreatureSpawnConfig.Length; iCreatureList++)
        {
            // Replaces each list with the resolved characters. It then resubscribes to their
            // disable events, as a fresh spawn does.
            Character.m_sCharacterResolve.ResolveList<Character>(this, "CreatureName" + iCreatureList, ref m_oForestCreatureSpawnConfig[iCreatureList].m_oCreaturesListSpawned);
            foreach (Character oCharacter in m_oForestCreatureSpawnConfig[iCreatureList].m_oCreaturesListSpawned)
            {
                oCharacter.m_oCallDisable += OnCreatureDisable;
            }
        }
    }
}
