/*
 * Base component for objects placed on a grid map. On enable, each instance adds itself to a
 * static global list and to a per-type list and takes a fresh unique key; on disable it undoes
 * both, leaves the grid and fires its callbacks. Most calls (placement, position, selection,
 * helper display, save/load) do their own work and then forward to each ObjectOnMapFunc component
 * cached in Awake. Loading fills fields from a JObject, and a later AfterAllObjectOnMapLoad pass
 * puts each object back on the grid. The static resolver links saved references using m_sUniqueID.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public abstract class ObjectOnMap : MonoBehaviour, ISaveLoad {    
    [HideInInspector]
    public static List<ObjectOnMap> m_oObjectOnMapList  = new List<ObjectOnMap>();    
    /// <summary>
    /// A key exists only while at least one enabled object of that type is listed, because
    /// OnDisable drops a key once its list becomes empty.
    /// </summary>
    [HideInInspector]
    public static Dictionary<ObjectOnMapType, List<ObjectOnMap>> m_oObjectOnMapListByType = new Dictionary<ObjectOnMapType, List<ObjectOnMap>>();

    /*************************************
    * Save / Load & resolver general
    * ***********************************/
    public static RefResolver<ObjectOnMap> m_sObjectOnMapResolve = new RefResolver<ObjectOnMap>(
        (ObjectOnMap oObjectOnMap) => { return oObjectOnMap.m_sUniqueID; },
        (ObjectOnMap oObjectOnMap) => {
            // The resolver's first delegate keys objects by m_sUniqueID. This second one resolves
            // the object's own references before those of each attached func.
            oObjectOnMap.ResolveRef();
            foreach (ObjectOnMapFunc oObjectOnMapFunc in oObjectOnMap.m_oObjectOnMapFuncList) {
                oObjectOnMapFunc.ResolveRef();
            }
        }
    );

    /*************************************
    * Variables général partageaient par tous les heritages
    * ***********************************/
    #region generale data
    protected bool m_bOnMap = false;

    /// <summary>
    /// Set to NegativeOne on every enable to mean "no cell yet". SetPosition later sets it to a
    /// cell clamped to the map bounds.
    /// </summary>
    public IntVector2 m_oGridPosition = new IntVector2();
    /// <summary>
    /// Holds the cell from before the latest SetPosition call.
    /// </summary>
    public IntVector2 m_oOldGridPos = new IntVector2();

    /// <summary>
    /// Invoked from OnDisable with this object, after it has left the grid but before it leaves the
    /// per-type list.
    /// </summary>
    [HideInInspector]
    public OnObjectOnMapCallback m_oCallbackOnDisable = null;
    [HideInInspector]
    public ToolExt.SimpleCallBack m_oExtraInfoChange = null;
    [HideInInspector]
    public ObjectOnMapFunc[] m_oObjectOnMapFuncList;
    protected bool m_bSelected;
    [HideInInspector]
    public string m_sUniqueID;
    [HideInInspector]
    public ToolExt.SimpleCallBack m_oOnSelect = null;
    [HideInInspector]
    public ToolExt.SimpleCallBack m_oOnUnselect = null;
    public delegate void OnObjectOnMapCallback(ObjectOnMap oObjectOnMap);
    #endregion

    #region Variable save    
    /// <summary>
    /// Also stores the object's ObjectOnMapType (see GetObjectOnMapType). It is -1 until a type is
    /// set or loaded.
    /// </summary>
    [HideInInspector]
    private int m_iIndexInPool = -1;

    public static void CleanAllObjectOnMap() {
        // Iterates a copy, because SetActive(false) runs OnDisable, which removes the object from
        // m_oObjectOnMapList while the loop is running.
        List<ObjectOnMap> oObjectOnMapLInkedCount = new List<ObjectOnMap>(m_oObjectOnMapList);
        foreach (ObjectOnMap oObjectOnMap in oObjectOnMapLInkedCount) {
            oObjectOnMap.gameObject.SetActive(false);
        }
    }

    /*************************************
    * Awake
    * ***********************************/

    #region Mono
    virtual public void Awake() {
        m_oObjectOnMapFuncList = GetComponents<ObjectOnMapFunc>();
    }
    #endregion


    /*************************************
    * Générale Start / OnDestroy
    * ***********************************/

    virtual public void Start() {

    }

    virtual public void OnEnable() {
        // Fields are reset on every enable, so a reused object starts unplaced and unselected.
        m_oGridPosition = IntVector2.NegativeOne;
        m_oObjectOnMapList.Add(this);
        m_bOnMap = false;
        m_bSelected = false;

        // OnDisable removes the object from the list of the type current at that time, not
        // necessarily the one used here.
        if (!m_oObjectOnMapListByType.ContainsKey(GetObjectOnMapType())) {
            m_oObjectOnMapListByType[GetObjectOnMapType()] = new List<ObjectOnMap>();
        }
        m_oObjectOnMapListByType[GetObjectOnMapType()].Add(this);
        // A new key is made on every enable. GetData replaces it with the saved key.
        m_sUniqueID = ToolExt.GetUniqueKey();
    }

    /*************************************
    * Le manager se charge de le retirer si il n'est pas en mode edition. Est a faire mannuellement sinon.
    * ***********************************/
    virtual public void OnDisable() {
        m_oObjectOnMapList.Remove(this);
        // Only a placed object is removed from the grid, and only while the grid singleton exists.
        if (m_bOnMap && GridMap.m_sGridMap != null) {
            RemoveOnMap();
        }
        if (m_oCallbackOnDisable != null) {
            m_oCallbackOnDisable(this);
        }
        // An empty list is dropped so that the presence of a key implies a listed instance.
        if (m_oObjectOnMapListByType.ContainsKey(GetObjectOnMapType())) { 
            m_oObjectOnMapListByType[GetObjectOnMapType()].Remove(this);
            if (m_oObjectOnMapListByType[GetObjectOnMapType()].Count == 0) {
                m_oObjectOnMapListByType.Remove(GetObjectOnMapType());
            }
        }
        // Clears action icons and func selection state if the object is disabled while selected.
        if (m_bSelected) {
            OnUnselected();
        }
    }

    public bool IsOnMap() {
        return m_bOnMap;
    }

    public string GetTitle() {
        // The title is empty when no InfoManager exists.
        if (InfoManager.m_sInfoManager != null) {
            return InfoManager.m_sInfoManager.GetTitle(this);
        }
        return string.Empty;
    }

    virtual public string GetExtraInfo() {
        StringBuilder oStringBuilder = new StringBuilder();
        // Sections are appended in a fixed order: lock warning, description, characteristics, then
        // func texts.
        oStringBuilder.Append(GetExtraInfoLocked());
        oStringBuilder.Append(GetExtraInfoDesc());
        oStringBuilder.Append(GetExtraInfoCaract());
        oStringBuilder.Append(GetExtraInfoFunc());


        return oStringBuilder.ToString();
    }

    public virtual string GetExtraInfoDesc() {
        StringBuilder oStringBuilder = new StringBuilder();
        // Unlike GetTitle, this reads InfoManager without a null check.
        string sDesc = InfoManager.m_sInfoManager.GetDescription(this);

        if (sDesc != string.Empty) {
            // A tiny rich-text line of size 7 follows the description as a spacer.
            oStringBuilder.AppendFormat("{0}\n<size=7> </size>", InfoManager.m_sInfoManager.GetDescription(this));
        }

        return oStringBuilder.ToString();
    }

    virtual public string GetExtraInfoLocked() {
        StringBuilder oStringBuilder = new StringBuilder();
 
        // When the type is locked by research, the lock reason is shown in red, followed by a
        // blank line.
        if (ResearchManager.m_sResearchManager.IsLock(GetObjectOnMapType())) {
            oStringBuilder.AppendFormat("<color=#{0}>{1}</color>\n\n", MonoExt.ColorToHex(Color.red), ResearchManager.m_sResearchManager.LockReason(GetObjectOnMapType()));
        }

        return oStringBuilder.ToString();
    }

    virtual public string GetExtraInfoCaract() {
        return string.Empty;
    }

    virtual public string GetExtraInfoFunc() {
        StringBuilder oStringBuilder = new StringBuilder();
        bool bFirst = true;
        
        // Empty func texts are skipped. The first non-empty text is added bare and each later one
        // is followed by a spacer; for example "A", "", "B" gives "AB\n<size=7> </size>".
        foreach(ObjectOnMapFunc oObjectOnMapFunc in m_oObjectOnMapFuncList) {
            string oExtraInfo = oObjectOnMapFunc.GetExtraInfo();
            if (oExtraInfo != string.Empty) {
                
                if (bFirst) {
                    bFirst = false;    
                    oStringBuilder.AppendFormat(oExtraInfo);
                } else {
                    oStringBuilder.AppendFormat("{0}\n<size=7> </size>", oExtraInfo);
                }
            }
        }

        return oStringBuilder.ToString();
    }

    public ObjectOnMapType GetObjectOnMapType() {
        // The type is the raw m_iIndexInPool cast to the enum.
        return (ObjectOnMapType)m_iIndexInPool;
    }

    public void SetObjectOnMapType(ObjectOnMapType eObjectOnMapType) {
        m_iIndexInPool = (int)eObjectOnMapType;
        // Funcs are notified after the value changes so they can read the new type.
        foreach (ObjectOnMapFunc oObjectOnMapFunc in m_oObjectOnMapFuncList) {
            oObjectOnMapFunc.AfterOnMapAttachedTypeSet();
        }
    }

    /*************************************
     * Utiliser pour le CharacterReinstallObjectOnMap pour affichage en mode dummy
     * ***********************************/

    virtual public string GetDummyDisplayInfo() {
        // Returns the runtime class name.
        return GetType().ToString();
    }

    /*************************************
    * Placement sur le monde
    * ***********************************/
    virtual public void SetOnMap(Vector3 vPosition) {
        // The flag is set first; OnDisable reads it to decide whether to remove the object from
        // the grid.
        m_bOnMap = true;

        // SetPosition runs before AddOnMap, so m_oGridPosition already holds the new cell when the
        // grid receives the object.
        SetPosition(vPosition);
        AddOnMap();
        foreach (ObjectOnMapFunc oObjectOnMapFunc in m_oObjectOnMapFuncList) {
            oObjectOnMapFunc.SetOnMap(vPosition);
        }
    }

    virtual public void AddOnMap() {
        // Unlike RemoveOnMap, this does not check for a missing grid.
        GridMap.m_sGridMap.AddObjectOnMap(this);
    }

    virtual public void RemoveOnMap() {
        if (GridMap.m_sGridMap != null) {
            GridMap.m_sGridMap.RemoveObjectOnMap(this);
        }
        
    }


    virtual public void SetPosition(Vector3 vPosition) {
        m_oOldGridPos = m_oGridPosition;
        transform.position = vPosition;
        m_oGridPosition = GridMap.m_sGridMap.GetGridPositionFromWorldPos(vPosition);
        // Clamped to 0..size-1. With 10 columns, a computed x of 12 becomes 9 and -1 becomes 0.
        m_oGridPosition.x = ToolExt.Clamp(m_oGridPosition.x, 0, GridMap.m_sGridMap.m_iNbWidthSubdiv-1);
        m_oGridPosition.y= ToolExt.Clamp(m_oGridPosition.y, 0, GridMap.m_sGridMap.m_iNBHeightSubdiv-1);

        foreach (ObjectOnMapFunc oObjectOnMapFunc in m_oObjectOnMapFuncList) {
            oObjectOnMapFunc.SetPosition(vPosition);
        }
    }

    virtual public Vector3 GetCenterWorldPos() {
        return transform.position;
    }

    virtual public void OnSelected() {
        m_bSelected = true;
        // This assumes the ActionIconManager exists, whereas OnUnselected checks for null.
        ActionIconManager.m_sActionIconManager.AddActionOnObjectOnMap(this);
        foreach (ObjectOnMapFunc oObjectOnMapFunc in m_oObjectOnMapFuncList) {
            oObjectOnMapFunc.OnSelected();
        }

        if (m_oOnSelect != null) {
            m_oOnSelect.Invoke();
        }
    }

    virtual public void OnUnselected() {
        m_bSelected = false;
        // Null-checked because OnUnselected can also be reached from OnDisable.
        if (ActionIconManager.m_sActionIconManager != null) {
            ActionIconManager.m_sActionIconManager.RemoveAllOnObjectOnMapActionIcon(this);
        }
        foreach (ObjectOnMapFunc oObjectOnMapFunc in m_oObjectOnMapFuncList) {
            oObjectOnMapFunc.OnUnselected();
        }

        if (m_oOnUnselect != null) {
            m_oOnUnselect.Invoke();
        }
    }

    virtual public void ShowGUIHelperOnSetting() {
        foreach (ObjectOnMapFunc oObjectOnMapFunc in m_oObjectOnMapFuncList) {
            oObjectOnMapFunc.ShowGUIHelperOnSetting();
        }
    }

    virtual public void HideGUIHelperOnSetting() {
        foreach (ObjectOnMapFunc oObjectOnMapFunc in m_oObjectOnMapFuncList) {
            oObjectOnMapFunc.HideGUIHelperOnSetting();
        }
    }

    virtual public void Highlight() {
        GameSpriteColor oGameSpriteColoruAnimator2D = GetComponent<GameSpriteColor>();
        // Does nothing when the object has no GameSpriteColor.
        if (oGameSpriteColoruAnimator2D != null) {
            GetComponent<GameSpriteColor>().SetAddColor(Singleton<ColorManager>.m_sInstance.OBJECT_ON_MAP_HIGHTLIGHT);
        }
    }

    virtual public void StopHighlight() {
        GameSpriteColor oGameSpriteColoruAnimator2D = GetComponent<GameSpriteColor>();
        if (oGameSpriteColoruAnimator2D != null) {
            // Puts the add colour back to its default.
            GetComponent<GameSpriteColor>().SetAddColor(GameSpriteColor.C_COLOR_ADD_DEFAULT);
        }
    }

    /*************************************
    * Save / Load
    * ***********************************/
    virtual public void AddData(JObject oData) {
        // Keys written here must match the ones GetData reads. Funcs below write into the same
        // JObject, so their keys must not clash with these.
        oData["Name"] = gameObject.name;
        oData["UniqueID"] = m_sUniqueID;
        // Saves the object's type through m_iIndexInPool.
        oData["m_iIndexInPool"] = m_iIndexInPool;
        oData["posX"] = transform.position.x;
        oData["posY"] = transform.position.y;
        oData["posZ"] = transform.position.z;
        oData["m_bOnMap"] = m_bOnMap;

        foreach (ObjectOnMapFunc oObjectOnMapFunc in m_oObjectOnMapFuncList) {
            oObjectOnMapFunc.AddData(oData);
        }
    }

    virtual public void GetData(JObject oData) {
        JToken oJToken;
        if (oData.TryGetValue("Name", out oJToken)) {
            // The name is optional in saved data.
            gameObject.name = oData["Name"].ToObject<string>();
        }
        oData.GetDataVerif<string>("UniqueID", ref m_sUniqueID);

        // The type is assigned directly, so AfterOnMapAttachedTypeSet is not called and the
        // per-type entry made in OnEnable is not moved.
        m_iIndexInPool = oData["m_iIndexInPool"].ToObject<int>();
        float fPosX = 0;
        float fPosY = 0;
        float fPosZ = 0;
        oData.GetDataVerif<float>("posX", ref fPosX);
        oData.GetDataVerif<float>("posY", ref fPosY);
        oData.GetDataVerif<float>("posZ", ref fPosZ);
        // Only the transform is restored here. The grid cell and grid registration wait for
        // AfterAllObjectOnMapLoad.
        transform.position = new Vector3(fPosX,fPosY,fPosZ);
        m_bOnMap = oData["m_bOnMap"].ToObject<bool>();
        foreach (ObjectOnMapFunc oObjectOnMapFunc in m_oObjectOnMapFuncList) {
            oObjectOnMapFunc.GetData(oData);
        }

        // plus besoin de rajouter a la liste car lorsque l'objet se charge il se met dans la lsite des objets de la map automatiquement
    }



    virtual public void AfterAllObjectOnMapLoad() {
        // Every loaded object is placed at its saved position here, whatever its saved m_bOnMap
        // value.
        SetOnMap(transform.position);
        foreach (ObjectOnMapFunc oObjectOnMapFunc in m_oObjectOnMapFuncList) {
            oObjectOnMapFunc.AfterAllObjectOnMapLoad();
        }
    }

    virtual public void RestoreStateOnMapLoad() {
        foreach (ObjectOnMapFunc oObjectOnMapFunc in m_oObjectOnMapFuncList) {
            oObjectOnMapFunc.RestoreStateOnMapLoad();
        }
    }

    public static void InitAllRef() {
        // Both passes run over all enabled objects; resolving them calls ResolveRef on each object
        // and its funcs.
        m_sObjectOnMapResolve.InitAllRef(m_oObjectOnMapList);
    }

    public static void ResolveAllRef() {
        m_sObjectOnMapResolve.ResolveAllRef(m_oObjectOnMapList);
    }

    public static void CleanRefSave() {
        m_sObjectOnMapResolve.CleanRefSave();
    }

    #endregion


    /*************************************
    * ResolveRef. Appeler par le manager
    * ***********************************/

    public virtual void ResolveRef() {

    }

    public void CopyData(ObjectOnMap oSource) {
        // Copies by round-tripping through a temporary JObject. This object therefore also takes
        // the source's UniqueID, type, position and func data.
        JObject oJObject = new JObject();
        oSource.AddData(oJObject);

        GetData(oJObject);
    }
}
