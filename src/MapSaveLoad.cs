/*
 * Writes the game state to an indented JSON file and rebuilds it from that file. Save gathers
 * header fields, the camera, the object and character lists, and each manager's AddData output
 * into one root JObject, then writes it under the Saves folder. Load reads that file from disk, or
 * a TextAsset under Resources, and calls each part's GetData in a fixed order. During loading,
 * tile map rebuilds and topology updates are paused while pooled objects and characters are
 * spawned. EndLoad then links their references before the rebuilds resume. Static helpers add,
 * strip and parse a version tag on file names and compare versions against the lowest compatible
 * one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

/// <summary>
/// Both m_oObjectOnMapPool and m_oCameraPlayer are used without null checks in Save and Load, so
/// they must be assigned before either runs.
/// </summary>
public class MapSaveLoad : MonoBehaviour
{
    /// <summary>
    /// Written into each save's "Version" key and appended to file names by AddVersionToFileName.
    /// </summary>
    public static int m_oCurrentVersion = 4;
    /// <summary>
    /// Versions below this fail IsSaveFileVersionLoadCompatible; with 3, a name ending in "vers2"
    /// is rejected, while "vers3" and "vers4" pass.
    /// </summary>
    public static int m_oLowestCompatibleVersion = 3;
    public string m_sFileName;
    /// <summary>
    /// Only used for files on disk; Resources lookups in FileToText use the bare name, since
    /// Resources.Load takes paths without an extension.
    /// </summary>
    public const string S_EXTENSION_MAP_FILE = ".json";
    const string S_DEFAULT_MAP_FILE = "DEFAULT_MAP";
    /// <summary>
    /// Separates the base name from the version number; the last occurrence is used, so
    /// "Castlevers4" splits into "Castle" and 4.
    /// </summary>
    const string S_FILE_VERSION_TAG = "vers";
    const string S_SAVE_STAND_ALONE_DIRECTORY = "Saves";
    public PoolManager m_oObjectOnMapPool;
    public Camera m_oCameraPlayer;

    /// <summary>
    /// Runs every time the component is enabled, so the Saves folder exists before Save opens its
    /// StreamWriter there.
    /// </summary>
    public void OnEnable()
    {
        CreateSaveDirectory();
    }

    /// <summary>
    /// Every section is written into the same root object through AddData, so each manager must use
    /// its own key names. The text goes to GetSaveFilePath() + name + ".json" and replaces any file
    /// already there.
    /// </summary>
    public void Save(string oFilename)
    {
        Debug.Log(DateTime.Now.ToString() + " Map Begin Saved " + oFilename);
        string sCurrCodeLocation = string.Empty;
        GC.Collect();
        
        // Replaces Newtonsoft's process-wide default settings, which JToken.FromObject below picks
        // up. Ignore skips properties that point back to an object already being written, such as
        // Unity's Vector3.normalized on the camera position.
        JsonConvert.DefaultSettings = () => new JsonSerializerSettings
        {
            Formatting = Newtonsoft.Json.Formatting.Indented,
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore
        };

        JObject oJObjectRoot = new JObject();
        // Written as an int here; Load reads it back into the float m_oVersionLoading.
        oJObjectRoot["Version"] = m_oCurrentVersion;

        oJObjectRoot["GridWidth"] = GridMap.m_sGridMap.m_iNbWidthSubdiv;
        oJObjectRoot["GridHeight"] = GridMap.m_sGridMap.m_iNBHeightSubdiv;
        oJObjectRoot["m_bFogOfWar"] = JToken.FromObject(MapManager.m_sMapManager.m_bFogOfWar);
        oJObjectRoot["GroundRandomSeed"] = GridMap.m_sGridMap.m_oTileMapGround.m_iSeed;
        // The current Time.timeScale is stored, so a game saved while paused loads paused.
        oJObjectRoot["TimeScale"] = Time.timeScale;

        SaveCamera(oJObjectRoot);

        // The object list comes before GridMap data; Load mirrors this by spawning pooled objects
        // before GridMap.GetData.
        sCurrCodeLocation = "ObjectOnMap";AddNewListOnGrid(oJObjectRoot, "ObjectOnMap", ObjectOnMap.m_oObjectOnMapList);
        sCurrCodeLocation = "GridMap";GridMap.m_sGridMap.AddData(oJObjectRoot);
        sCurrCodeLocation = "DayNight";DayNight.m_sDayNight.AddData(oJObjectRoot);
        sCurrCodeLocation = "PlayerData";PlayerData.m_sPlayerData.AddData(oJObjectRoot);
        sCurrCodeLocation = "TaskManager";TaskManager.m_sTaskManager.AddData(oJObjectRoot);
        sCurrCodeLocation = "AddVictimList";AddVictimList(oJObjectRoot);
        sCurrCodeLocation = "AddMonsterList";AddMonsterList(oJObjectRoot);
        sCurrCodeLocation = "AddForestCreatureList";AddForestCreatureList(oJObjectRoot);
        sCurrCodeLocation = "AddHunterList";AddHunterList(oJObjectRoot);
        sCurrCodeLocation = "UserAlertManager";UserAlertManager.m_sUserAlertManager.AddData(oJObjectRoot);
        sCurrCodeLocation = "AdvertisingManager";Singleton<AdvertisingManager>.m_sInstance.AddData(oJObjectRoot);
        sCurrCodeLocation = "ResearchManager";ResearchManager.m_sResearchManager.AddData(oJObjectRoot);
        sCurrCodeLocation = "RoomManager";RoomManager.m_sRoomManager.AddData(oJObjectRoot);
        sCurrCodeLocation = "DynamicHelp";DynamicHelp.m_sDynamicHelp.AddData(oJObjectRoot);
        sCurrCodeLocation = "CharacterAIGroup";Singleton<CharacterAIGroup>.m_sInstance.AddData(oJObjectRoot);
        sCurrCodeLocation = "SpawnGroupManager";Singleton<SpawnGroupManager>.m_sInstance.AddData(oJObjectRoot);
        sCurrCodeLocation = "GameEventManager";Singleton<GameEventManager>.m_sInstance.AddData(oJObjectRoot);
        sCurrCodeLocation = "TeamSlotManager";Singleton<TeamSlotManager>.m_sInstance.AddData(oJObjectRoot);
        sCurrCodeLocation = "RankManager";Singleton<RankManager>.m_sInstance.AddData(oJObjectRoot);
        sCurrCodeLocation = "RulesManager";Singleton<RulesManager>.m_sInstance.AddData(oJObjectRoot);
        sCurrCodeLocation = "CryptManager";Singleton<CryptManager>.m_sInstance.AddData(oJObjectRoot);
        sCurrCodeLocation = "AchievementManager";Singleton<AchievementManager>.m_sInstance.AddData(oJObjectRoot);
        sCurrCodeLocation = "CharacterDisplayManager";Singleton<CharacterDisplayManager>.m_sInstance.AddData(oJObjectRoot);
        sCurrCodeLocation = "DifficultyManager";Singleton<DifficultyManager>.m_sInstance.AddData(oJObjectRoot);
        sCurrCodeLocation = "SandboxManager";Singleton<SandboxManager>.m_sInstance.AddData(oJObjectRoot);

        sCurrCodeLocation = "ToDoTaskManager";
        oJObjectRoot["TaskTodoGlobalIDCounter"] = JToken.FromObject(ToDoTask.m_sGlobalIDCounter);
        foreach (ToDoTaskManager oManager in ToDoTaskManager.m_oToDoTaskManager)
        {
            oManager.AddData(oJObjectRoot);
        }

        sCurrCodeLocation = "StreamWriter";
        //write text json to file
        string sPath = GetSaveFilePath();
        // StreamWriter creates or overwrites the file, and Close flushes the indented JSON text to
        // disk.
        StreamWriter oWriter = new StreamWriter(sPath + oFilename + S_EXTENSION_MAP_FILE);
        oWriter.Write(oJObjectRoot.ToString());
        oWriter.Close();

        Debug.Log("Map Saved");
        GC.Collect();
    }

    /// <summary>
    /// Each object fills its own JObject, and the objects go into one array under sListName. Builds
    /// whose IsOnMap() is false are skipped, so they do not exist after a load. JObject.Add throws
    /// if sListName is already a key in the root.
    /// </summary>
    void AddNewListOnGrid(JObject oJObjectRoot, string sListName, List<ObjectOnMap> oList)
    {
        JsonSerializerSettings oSettings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto };
        JArray oJArray = new JArray();

        for (int i = 0; i < oList.Count; i++)
        {
            if (oList[i] is ObjectOnMapBuild && !(oList[i] as ObjectOnMapBuild).IsOnMap())
                continue;
            JObject oJObject = new JObject();
            oList[i].AddData(oJObject);
            oJArray.Add(oJObject);
        }

        oJObjectRoot.Add(sListName, oJArray);
    }

    /// <summary>
    /// The array is attached to the root before it is filled; it is the same instance, so later
    /// additions appear in the root. Null entries in the static victim list are logged and skipped,
    /// so the save is not aborted.
    /// </summary>
    void AddVictimList(JObject oJObjectRoot)
    {
        JArray oJArray = new JArray();
        oJObjectRoot.Add("VictimsList", oJArray);

        foreach (Victim oVictim in Victim.m_sVictimeList)
        {
            if (oVictim != null)
            {
                JObject oJObject = new JObject();
                oVictim.AddData(oJObject);
                oJArray.Add(oJObject);
            }
            else
            {
                Debug.LogWarning("errorvictimnullinsaveload");
            }
        }
    }

    void AddMonsterList(JObject oJObjectRoot)
    {
        JArray oJArray = new JArray();
        oJObjectRoot.Add("MonsterList", oJArray);

        foreach (Monster oNMonster in Monster.m_sMonsterList)
        {
            if (oNMonster != null)
            {
                JObject oJObject = new JObject();
                oNMonster.AddData(oJObject);
                oJArray.Add(oJObject);
            }
            else
            {
                Debug.LogWarning("errorsavemonsterlistmonsternull");
            }
        }
    }

    /// <summary>
    /// Unlike the victim and monster lists, entries here are not null-checked, so a null creature
    /// would throw during AddData.
    /// </summary>
    void AddForestCreatureList(JObject oJObjectRoot)
    {
        JArray oJArray = new JArray();
        oJObjectRoot.Add("ForestCreatureList", oJArray);

        foreach (ForestCreature oForestCreature in ForestCreature.m_sForestCreatureList)
        {
            JObject oJObject = new JObject();
            oForestCreature.AddData(oJObject);
            oJArray.Add(oJObject);
        }
    }

    void AddHunterList(JObject oJObjectRoot)
    {
        JArray oJArray = new JArray();
        oJObjectRoot.Add("HunterList", oJArray);

        foreach (Hunter oNHunter in Hunter.m_sHunter)
        {
            JObject oJObject = new JObject();
            oNHunter.AddData(oJObject);
            oJArray.Add(oJObject);
        }
    }

    /// <summary>
    /// Stores only the position and orthographic size; LoadCamera restores both and refreshes the
    /// pan and zoom components.
    /// </summary>
    void SaveCamera(JObject oJObjectRoot)
    {
        oJObjectRoot["CameraPosition"] = JToken.FromObject(m_oCameraPlayer.transform.position);
        oJObjectRoot["CameraZoom"] = JToken.FromObject(m_oCameraPlayer.orthographicSize);
    }

    /// <summary>
    /// Set from the file's "Version" key at the start of each Load and kept as a public static
    /// after Load returns.
    /// </summary>
    public static float m_oVersionLoading=0f;
    /// <summary>
    /// Returns false only when FileToText finds no file or resource. Malformed JSON, or a missing
    /// required key such as GridWidth, throws instead. The order is the seed, then the grid size,
    /// then tile maps paused, objects, grid data, pathfinding, tasks and characters. EndLoad links
    /// references after that, followed by rooms, help and the tile map rebuilds.
    /// </summary>
    public bool Load(string oFilename, bool bInGameData)
    {
        GC.Collect();

        JObject oJObjectRoot = null;
        
        // Don't change the order - it is important for the load
        BeginProfileTime();

        string sFileContent = FileToText(oFilename, bInGameData);
        if (sFileContent != null)
            oJObjectRoot = JObject.Parse(sFileContent);
        else
            return false; // This can happen for legit reason, if the save is not there

        ProfileTimeEndSection("Load:Open File");

        oJObjectRoot.GetDataVerif<float>("Version", ref m_oVersionLoading);
        
        // These keys are read with the indexer, which returns null for a missing key, so ToObject
        // then throws; the file must contain GridWidth, GridHeight and GroundRandomSeed.
        int iWidth = oJObjectRoot["GridWidth"].ToObject<int>();
        int iHeight = oJObjectRoot["GridHeight"].ToObject<int>();
        // The saved ground seed is restored before InitSeed, so random ground generation
        // reproduces the saved map.
        GridMap.m_sGridMap.m_oTileMapGround.m_iSeed = oJObjectRoot["GroundRandomSeed"].ToObject<int>();

        // We need to set it before anything happens to the TileMaps
        QuickRandomManager.InitSeed(GridMap.m_sGridMap.m_oTileMapGround.m_iSeed);

        oJObjectRoot.GetDataVerif<bool>("m_bFogOfWar", ref MapManager.m_sMapManager.m_bFogOfWar);   

        // The grid must be sized before any object or tile data is placed on it.
        GridMap.m_sGridMap.SetGridSize(iWidth, iHeight);
        ProfileTimeEndSection("Load:Set Grid size");

        float fZoomSpeed = 0.0f;
        oJObjectRoot.GetDataVerif<float>("TimeScale", ref fZoomSpeed);
        // The saved Time.timeScale is applied directly; the local variable only carries it across.
        Time.timeScale = fZoomSpeed;
        ProfileTimeEndSection("Load:Time scale");
        
        LoadCamera(oJObjectRoot);
        ProfileTimeEndSection("Load:Load Camera");

        // perf - deactivate the TileMaps so none of them process events and rebuild their Tiles in a cascade of Tile changes
        GridMap.m_sGridMap.m_oTileMapWall.DeactivateTileMapDuringLoad();
        GridMap.m_sGridMap.m_oAutoTilemapHills.DeactivateTileMapDuringLoad();
        GridMap.m_sGridMap.m_oTileMapWire.DeactivateTileMapDuringLoad();
        GridMap.m_sGridMap.m_oTileMapWireHighlight.DeactivateTileMapDuringLoad();
        // With these flags off, hill and wall changes made while loading do not update topology
        // one tile at a time. They are switched back on before the single UpdatePathfind call.
        GridMap.m_sGridMap.m_bUpdateTopologieOnHillChanges = false;
        GridMap.m_sGridMap.m_bUpdateTopologieOnWallChanges = false;

        // Pooled map objects are created before GridMap.GetData, matching the order in which Save
        // wrote them.
        AddNewObjectOnGrid(oJObjectRoot, "ObjectOnMap", m_oObjectOnMapPool);
        ProfileTimeEndSection("Load:load Object On Map");

        GridMap.m_sGridMap.GetData(oJObjectRoot);
        ProfileTimeEndSection("Load: GridMap");

        DayNight.m_sDayNight.GetData(oJObjectRoot);
        ProfileTimeEndSection("Load:Day Night");

        PlayerData.m_sPlayerData.GetData(oJObjectRoot);
        ProfileTimeEndSection("Load:Player Data");

        // Loaded before any character is spawned; its AfterLoad only runs in EndLoad, once every
        // character exists.
        Singleton<CharacterAIGroup>.m_sInstance.GetData(oJObjectRoot);
        ProfileTimeEndSection("Load:CharacterAIGroup");

        // Restore system config 
        GridMap.m_sGridMap.m_bUpdateTopologieOnHillChanges = true;
        GridMap.m_sGridMap.m_bUpdateTopologieOnWallChanges = true;

        // Pathfind - update pathfind at the end of GridMap Load
        GridMap.m_sGridMap.UpdatePathfind();
        ProfileTimeEndSection("Load:UpdatePathfind");

        TaskManager.m_sTaskManager.GetData(oJObjectRoot);
        ProfileTimeEndSection("Load:TaskManager");

        // Characters are spawned after pathfinding is rebuilt and tasks are loaded.
        LoadCharacter(oJObjectRoot);
        ProfileTimeEndSection("Load:LoadCharacter");

        UserAlertManager.m_sUserAlertManager.GetData(oJObjectRoot);
        ProfileTimeEndSection("Load:UserAlertManager");

        Singleton<SpawnGroupManager>.m_sInstance.GetData(oJObjectRoot);
        ProfileTimeEndSection("Load:SpawnGroupManager");

        Singleton<GameEventManager>.m_sInstance.GetData(oJObjectRoot);
        ProfileTimeEndSection("Load:GameEventManager");

        Singleton<TeamSlotManager>.m_sInstance.GetData(oJObjectRoot);
        ProfileTimeEndSection("Load:TeamSlotManager");

        Singleton<RankManager>.m_sInstance.GetData(oJObjectRoot);
        ProfileTimeEndSection("Load:RankManager");

        // The counter is restored before the managers read their tasks.
        oJObjectRoot.GetDataVerif<int>("TaskTodoGlobalIDCounter", ref ToDoTask.m_sGlobalIDCounter);
        foreach (ToDoTaskManager oManager in (ToDoTaskManager.m_oToDoTaskManager))
        {
            oManager.GetData(oJObjectRoot);
        }
        ProfileTimeEndSection("Load:TaskManager");

        Singleton<AdvertisingManager>.m_sInstance.GetData(oJObjectRoot);
        ProfileTimeEndSection("Load:AdvertisingManager");

        ResearchManager.m_sResearchManager.GetData(oJObjectRoot);
        ProfileTimeEndSection("Load:ResearchManager");

        Singleton<DifficultyManager>.m_sInstance.GetData(oJObjectRoot);
        ProfileTimeEndSection("Load:DifficultyManager");

        Singleton<SandboxManager>.m_sInstance.GetData(oJObjectRoot);
        ProfileTimeEndSection("Load:SandboxManager");

        Singleton<RulesManager>.m_sInstance.GetData(oJObjectRoot);
        ProfileTimeEndSection("Load:RulesManager");

        Singleton<CryptManager>.m_sInstance.GetData(oJObjectRoot);
        ProfileTimeEndSection("Load:CryptManager");

        Singleton<AchievementManager>.m_sInstance.GetData(oJObjectRoot);
        ProfileTimeEndSection("Load:AchievementManager");

        Singleton<CharacterDisplayManager>.m_sInstance.GetData(oJObjectRoot);
        ProfileTimeEndSection("Load:CharacterDisplayManager");

        //Post load setup that needs to involve other element and thus should not be done in some manager
        EndLoad();
        ProfileTimeEndSection("Load:Endload");

        // Unlike in Save, RoomManager and DynamicHelp load after EndLoad, so they see objects
        // whose references are already resolved.
        RoomManager.m_sRoomManager.GetData(oJObjectRoot);
        ProfileTimeEndSection("Load:Room Manager");

        DynamicHelp.m_sDynamicHelp.GetData(oJObjectRoot);
        ProfileTimeEndSection("Load:DynamicHelp");

        // Rebuilds are turned back on only after all data is in place, so each tile map rebuilds
        // from the complete loaded state.
        GridMap.m_sGridMap.m_oTileMapWall.ReactivateTileMapRebuildAfterLoad();
        GridMap.m_sGridMap.m_oTileMapWire.ReactivateTileMapRebuildAfterLoad();
        GridMap.m_sGridMap.m_oTileMapWireHighlight.ReactivateTileMapRebuildAfterLoad();
        GridMap.m_sGridMap.m_oAutoTilemapHills.ReactivateTileMapRebuildAfterLoad();

        GC.Collect();
        return true;
    }

    /// <summary>
    /// In-game data is read through Resources at "MapInBuild/" + name, without an extension. Other
    /// names are read from disk at the Saves path + name + ".json". For "level1", true gives
    /// Resources.Load("MapInBuild/level1"), and false gives dataPath + "/Saves/level1.json". A
    /// missing asset or file returns null, which Load turns into false.
    /// </summary>
    static string FileToText(string oFilename, bool bInGameData)
    {
        if (bInGameData == true)
        {
            string sPath = GetLoadFilePath( bInGameData ) + oFilename;
            TextAsset oBinary = (TextAsset)Resources.Load(sPath, typeof(TextAsset));
            if (oBinary == null)
            {
                return null;
            }
            //opening and reading a file
            return oBinary.text;
        }
        
        string sFileLocation = GetLoadFilePath( bInGameData );
        sFileLocation = sFileLocation + oFilename + S_EXTENSION_MAP_FILE;
        if (!File.Exists(sFileLocation))
        {
            return null;
        }
        return File.ReadAllText(sFileLocation);
    }

    /// <summary>
    /// The sListName key must be present and hold an array; otherwise the "as JArray" cast yields
    /// null and reading Count throws. Each entry's m_iIndexInPool picks the pool index to take a
    /// free object from. That object then restores its own fields from the entry.
    /// </summary>
    void AddNewObjectOnGrid(JObject oJObjectRoot, string sListName, PoolManager oPoolManager)
    {
        JArray oJObjectOnGridArray = oJObjectRoot[sListName] as JArray;
        List<ObjectOnMap> oList = new List<ObjectOnMap>();

        for (int i = 0; i < oJObjectOnGridArray.Count; i++)
        {
            JObject oJObject = oJObjectOnGridArray[i] as JObject;
            
            int iIndexInPool = oJObject["m_iIndexInPool"].ToObject<int>();

            GameObject oNewObject = oPoolManager.GetFreeGameObject(iIndexInPool);
            ObjectOnMap oNObjectOnMap = oNewObject.GetComponent<ObjectOnMap>();
            oNObjectOnMap.GetData(oJObject);
            oList.Add(oNObjectOnMap);
        }
    }

    /// <summary>
    /// Victims, monsters, forest creatures and hunters are spawned in that fixed order; their
    /// cross-references are resolved later in EndLoad.
    /// </summary>
    void LoadCharacter(JObject oJObjectRoot)
    {
        LoadVictimList(oJObjectRoot);
        LoadMonsterList(oJObjectRoot);
        LoadForestCreatureList(oJObjectRoot);
        LoadHunterList(oJObjectRoot);
    }

    /// <summary>
    /// VictimsList is required; a missing key makes the array null and Count throws. The stored
    /// CharacterType int picks which victim to spawn.
    /// </summary>
    void LoadVictimList(JObject oJObjectRoot)
    {
        JArray oJObjectVictimArray = oJObjectRoot["VictimsList"] as JArray;
        for (int i = 0; i < oJObjectVictimArray.Count; i++)
        {
            JObject oJObject = oJObjectVictimArray[i] as JObject;
            GameObject oVictimPrefab = CharacterSpawn.m_sCharacterSpawn.SpawnVictimLoad((CharacterType)oJObject["CharacterType"].ToObject<int>());
            Victim oNVictim = oVictimPrefab.GetComponent<Victim>();
            oNVictim.GetData(oJObject);

            // A character whose restored life is exactly 0 is spawned and filled like any other,
            // then deactivated.
            if( oNVictim.m_oCharacterVital != null && oNVictim.m_oCharacterVital.m_fLife == 0f )
                oVictimPrefab.SetActive(false);
        }
    }

    void LoadMonsterList(JObject oJObjectRoot)
    {
        JArray oJObjectMonsterArray = oJObjectRoot["MonsterList"] as JArray;
        for (int i = 0; i < oJObjectMonsterArray.Count; i++)
        {
            JObject oJObject = oJObjectMonsterArray[i] as JObject;
            GameObject oNewObject = CharacterSpawn.m_sCharacterSpawn.SpawnMonsterLoad((CharacterType)oJObject["CharacterType"].ToObject<int>());
            Monster oMonster = oNewObject.GetComponent<Monster>();
            oMonster.GetData(oJObject);
            
            if (oMonster.m_oCharacterVital != null && oMonster.m_oCharacterVital.m_fLife == 0f)
                oNewObject.SetActive(false);
        }
    }

    /// <summary>
    /// ForestCreatureList is optional; TryGetValue skips it when absent, whereas VictimsList and
    /// MonsterList must be present.
    /// </summary>
    void LoadForestCreatureList(JObject oJObjectRoot)
    {
        JToken oElement;
        if (oJObjectRoot.TryGetValue("ForestCreatureList", out oElement))
        {
            JArray oJObjectForestCreatureArray = oElement as JArray;
            for (int i = 0; i < oJObjectForestCreatureArray.Count; i++)
            {
                JObject oJObject = oJObjectForestCreatureArray[i] as JObject;
                GameObject oNewObject = CharacterSpawn.m_sCharacterSpawn.SpawnForestCreatureLoad((CharacterType)oJObject["CharacterType"].ToObject<int>());
                ForestCreature oForestCreature = oNewObject.GetComponent<ForestCreature>();
                
                oForestCreature.GetData(oJObject);

                if (oForestCreature.m_oCharacterVital != null && oForestCreature.m_oCharacterVital.m_fLife == 0f)
                    oNewObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// HunterList is optional in the same way; when present, each entry is spawned from its
    /// CharacterType, and entries with zero life are deactivated.
    /// </summary>
    void LoadHunterList(JObject oJObjectRoot)
    {
        JToken oElement;
        if (oJObjectRoot.TryGetValue("HunterList", out oElement))
        {
            JArray oJObjectHunterArray = oElement as JArray;
            for (int i = 0; i < oJObjectHunterArray.Count; i++)
            {
                JObject oJObject = oJObjectHunterArray[i] as JObject;
                GameObject oNewObject = CharacterSpawn.m_sCharacterSpawn.SpawnHunterLoad((CharacterType)oJObject["CharacterType"].ToObject<int>());
                Hunter oHunter = oNewObject.GetComponent<Hunter>();

                oHunter.GetData(oJObject);
                
                if (oHunter.m_oCharacterVital != null && oHunter.m_oCharacterVital.m_fLife == 0f)
                    oNewObject.SetActive(false);
            }
        }
    }
    
    /// <summary>
    /// References are fixed up in two passes. InitAllRef prepares every object, then ResolveAllRef
    /// turns saved ids into live references. The after-load hooks run next, and CleanRefSave comes
    /// last. The object list is copied first, so the static list can change during the callbacks
    /// without breaking enumeration.
    /// </summary>
    void EndLoad()
    {
        // Each object needs to be inited for their pointer to other object, each must be reinited afterward
        ObjectOnMap.InitAllRef();
        Character.InitAllRef();

        // Each object needs old pointer (id) to be transformed into new reference (guid)
        ObjectOnMap.ResolveAllRef();
        Character.ResolveAllRef();

        UserAlertManager.ResolveAllRef();

        // The same copy is reused for RestoreStateOnMapLoad below, so both passes visit the same
        // set of objects.
        List<ObjectOnMap> oCopyObjectList = new List<ObjectOnMap>(ObjectOnMap.m_oObjectOnMapList);
        foreach(ObjectOnMap oObjectOnMap in oCopyObjectList)
        {   
            oObjectOnMap.AfterAllObjectOnMapLoad();
        }

        foreach (ToDoTaskManager oManager in (ToDoTaskManager.m_oToDoTaskManager))
        {
            oManager.AfterLoad();
        }

        Singleton<CharacterAIGroup>.m_sInstance.AfterLoad();

        foreach (Character oChar in Character.m_oCharacterList)
        {
            oChar.AfterAllCharacterLoad();
        }

        // Null-checked, so loading continues when no RoadManager instance exists.
        if (RoadManager.m_sRoadManager != null)
            RoadManager.m_sRoadManager.AfterLoad();

        // Object state is restored only after every character, task manager and the AI group have
        // run their after-load steps.
        foreach (ObjectOnMap oObjectOnMap in oCopyObjectList)
        {
            oObjectOnMap.RestoreStateOnMapLoad();
        }

        Singleton<GameEventManager>.m_sInstance.AfterLoad();
        Singleton<SpawnGroupManager>.m_sInstance.AfterLoad();

        // Runs after every hook above, so the saved reference data is cleared only once all of
        // those hooks have finished.
        ObjectOnMap.CleanRefSave();
        Character.CleanRefSave();

        RockManager.m_sRockManager.AfterLoad();
        CleanBloodManager.m_sCleanBloodManager.AfterLoad();

        UserAlertManager.m_sUserAlertManager.AfterLoad();
        TaskManager.m_sTaskManager.AfterLoad();

        Singleton<EnergyManager>.m_sInstance.AfterLoad();

        Singleton<DifficultyManager>.m_sInstance.AfterLoad();
    }

    /// <summary>
    /// Both keys are optional. After each one is applied, the pan or zoom component refreshes from
    /// the camera, so those components start from the loaded values.
    /// </summary>
    void LoadCamera(JObject oJObjectRoot)
    {
        JToken oElement;
        if (oJObjectRoot.TryGetValue("CameraPosition", out oElement))
        {
            m_oCameraPlayer.transform.position = oElement.ToObject<Vector3>();
            m_oCameraPlayer.GetComponent<CameraPanning>().RefreshPannFromCamera();
        }

        if (oJObjectRoot.TryGetValue("CameraZoom", out oElement))
        {
            m_oCameraPlayer.orthographicSize = oElement.ToObject<float>();
            m_oCameraPlayer.GetComponent<ZoomCamera>().RefreshZoomFromCamera();
        }
    }

    // Used to profile the time it takes to load save file
    float m_fProfileTime;
    /// <summary>
    /// Records the real time since startup as the start of the first timed load section.
    /// </summary>
    private void BeginProfileTime()
    {
        m_fProfileTime = Time.realtimeSinceStartup;
    }

    public void ProfileTimeEndSection( string sectionName )
    {
        m_fProfileTime = Time.realtimeSinceStartup;
    }

    ////////////////
    // SAVE FILE //
    // Adding versioning number for Map compatibility (appended at the end of the file name)
    public static string AddVersionToFileName(string oFilename)
    {
        // For example, "Castle" with version 4 becomes "Castlevers4".
        return oFilename + S_FILE_VERSION_TAG + m_oCurrentVersion.ToString();
    }

    // Remove the version from the map filename
    public static string RemoveVersionFromFileName(string oFilename)
    {
        // A name with no tag is returned unchanged; otherwise everything from the last tag onward
        // is cut, so "Castlevers4" becomes "Castle".
        int iVersionIndex = oFilename.LastIndexOf(S_FILE_VERSION_TAG);
        if (iVersionIndex < 0)
            return oFilename;
        string oFilenameWitoutVersion = oFilename.Substring(0, iVersionIndex);
        return oFilenameWitoutVersion;
    }

    /// <summary>
    /// Returns -1 when there is no tag; otherwise it parses everything after the last tag, so
    /// "Castlevers4" gives 4. int.Parse throws if the text after the tag is not a number.
    /// </summary>
    public static int GetSaveFileVersion(string oFilename, bool bInGameData)
    {
        int iVersionIndex = oFilename.LastIndexOf(S_FILE_VERSION_TAG);
        if (iVersionIndex < 0)
            return -1;
        int iVersionBgnIndex = iVersionIndex + S_FILE_VERSION_TAG.Length;
        string sVersion = oFilename.Substring(iVersionBgnIndex, oFilename.Length - iVersionBgnIndex);
        return int.Parse(sVersion);
    }

    /// <summary>
    /// A -1 from GetSaveFileVersion fails this check, as does any version below
    /// m_oLowestCompatibleVersion.
    /// </summary>
    public static bool IsSaveFileVersionLoadCompatible(int iVersion)
    {
        return (iVersion >= m_oLowestCompatibleVersion);
    }

    /// <summary>
    /// Only checks the writable Saves folder with the ".json" extension; in-game Resources maps are
    /// not covered.
    /// </summary>
    public static bool IsSaveFileExist(string oFilename)
    {
        string sPath = GetSaveFilePath();
        sPath = sPath + oFilename + S_EXTENSION_MAP_FILE;
        return File.Exists(sPath);
    }

    public static string GetListFilePath()
    {
        return GetWritablePath() + "/" + S_SAVE_STAND_ALONE_DIRECTORY + "/";
    }

    /// <summary>
    /// Resolves to Application.dataPath + "/Saves/", the folder that Save writes into and
    /// CreateSaveDirectory creates.
    /// </summary>
    public static string GetSaveFilePath()
    {
        return GetWritablePath() + S_SAVE_STAND_ALONE_DIRECTORY + "/";
    }

    /// <summary>
    /// For in-game data this returns a Resources-relative folder, not a file system path;
    /// FileToText passes it to Resources.Load.
    /// </summary>
    public static string GetLoadFilePath(bool bInGameData)
    {
        if (bInGameData)
            return "MapInBuild/";
        return GetWritablePath() + S_SAVE_STAND_ALONE_DIRECTORY + "/";
    }

    /// <summary>
    /// Every disk path above is built on Application.dataPath plus a trailing slash.
    /// </summary>
    public static string GetWritablePath()
    {
        return Application.dataPath + "/";
    }

    /// <summary>
    /// Creates the Saves folder only when it is missing; OnEnable calls this so Save can write
    /// there.
    /// </summary>
    public static void CreateSaveDirectory()
    {
        if (!Directory.Exists(GetSaveFilePath()))
        {
            Directory.CreateDirectory(GetSaveFilePath());
        }
    }

}
