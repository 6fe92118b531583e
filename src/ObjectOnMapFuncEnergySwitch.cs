/*
 * Controls an on/off switch on a grid cell that decides whether the energy wire on the same cell
 * takes part in the energy network. Once built, it subscribes to the build and remove callbacks
 * for its cell. Each of those callbacks, the after-load hook and each toggle re-find the wire,
 * push the current state to EnergyManager, and then tween the lever toward its on or off angle. A
 * static set of every enabled switch lets callers show or hide all on/off icons at once. The
 * on/off flag is saved and restored with the object's data.
 */
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine.UI;
using System; 

public class ObjectOnMapFuncEnergySwitch : ObjectOnMapFunc
{
    /// <summary>
    /// Holds every enabled switch: filled in OnEnable, emptied in OnDisable, and walked by Hideall
    /// and ShowAll.
    /// </summary>
    static HashSet<ObjectOnMapFuncEnergySwitch> m_oSwitchList = new HashSet<ObjectOnMapFuncEnergySwitch>();

    /// <summary>
    /// Wire found on this switch's own cell, or null; UpdateWire refreshes it before each state
    /// push that follows a cell change or a load.
    /// </summary>
    private ObjectOnMapFuncEnergyWire m_oWire        = null;
    private bool                      m_bSwitchOn     = false;

    public GameObject m_oRotationAxis;
    public float      m_fOnAngle            = 0;
    public float      m_fOffAngle           = 0;
    public SimpleTweenType       m_oSwitchAnimType     = SimpleTweenType.EASE_INOUT_BACK;
    public float      m_fAnimSpeed          = 0.5f;

    public Image m_oOnGUI;
    public Image m_oOffGUI;

    SimpleTween<float> m_oSwitchRotation    = null;
    
    /// <summary>
    /// True while the on/off icons are shown, so Switch knows to redraw them for the new state.
    /// </summary>
    bool m_bDisplayUI = false;

    //*********************//
    // Unity3D Fonctions
    // *********************//
    public override void OnEnable()
    {
        base.OnEnable();
        // Each enable starts in the off state with icons hidden; a loaded state is applied later,
        // in AfterAllObjectOnMapLoad.
        m_bSwitchOn = false;
        m_oSwitchList.Add(this);
        HideGUI();
    }

    public override void OnDisable()
    {
        base.OnDisable();
        m_bSwitchOn = true;
        UpdateSwitch();

        // Unsubscribes only when the object has a real cell (not NegativeOne) and the map still
        // exists, undoing the two subscriptions made in OnBuildFinished.
        if (!GetObjectOnMapAttach().m_oGridPosition.Equals(IntVector2.NegativeOne) && GridMap.m_sGridMap != null)
        {
            GridMap.m_sGridMap.m_oObjectOnMapGridCallbackBuildOnMap[GetObjectOnMapAttach().m_oGridPosition.x, GetObjectOnMapAttach().m_oGridPosition.y] -= BuildObjectCallBack;
            GridMap.m_sGridMap.m_oObjectOnMapGridCallbackRemoveFromMap[GetObjectOnMapAttach().m_oGridPosition.x, GetObjectOnMapAttach().m_oGridPosition.y] -= GridObjectCallBack;
        }

        m_oSwitchList.Remove(this);
    }

    public override void OnBuildFinished()
    {
        base.OnBuildFinished();

        // From here on, anything built on or removed from this cell makes the switch re-find its
        // wire and reapply its state.
        GridMap.m_sGridMap.m_oObjectOnMapGridCallbackBuildOnMap[GetObjectOnMapAttach().m_oGridPosition.x, GetObjectOnMapAttach().m_oGridPosition.y] += BuildObjectCallBack;
        GridMap.m_sGridMap.m_oObjectOnMapGridCallbackRemoveFromMap[GetObjectOnMapAttach().m_oGridPosition.x, GetObjectOnMapAttach().m_oGridPosition.y] += GridObjectCallBack;

    }

    public void GridObjectCallBack(ObjectOnMapGrid oObjectOnMapGrid, int iX, int iy)
    {
        UpdateWire();
        UpdateSwitch();
    }

    public void BuildObjectCallBack(ObjectOnMapBuild oObjectOnMapBuild, int iX, int iy)
    {
        UpdateWire();
        UpdateSwitch();
    }

    private void UpdateWire()
    {
        // Looks up an object carrying a wire function on the switch's own cell; the answer can
        // change whenever that cell's contents change.
        ObjectOnMap oWire = GridMap.m_sGridMap.GetObjectOnMapGridWithFunc (GetObjectOnMapAttach().m_oGridPosition, typeof(ObjectOnMapFuncEnergyWire));
        if (oWire != null)
        {
            m_oWire = oWire.GetComponent<ObjectOnMapFuncEnergyWire>();
        }
        else
        {
            m_oWire = null;
        }
    }

    public void Switch()
    {
        // Flip first, then push the new state to the wire's energy membership, then ask the
        // manager to recompute the network.
        m_bSwitchOn = !m_bSwitchOn;
        UpdateSwitch();

        if (EnergyManager.m_sInstance != null)
        {
            EnergyManager.m_sInstance.Refresh();
        }

        // Icons are redrawn only if they are already showing, so toggling never makes them appear.
        if (m_bDisplayUI == true)
        {
            DisplayGUI();
        }
    }

    /// <summary>
    /// Off removes the wire from the energy manager; on resets the wire's grid and re-adds it. With
    /// no wire or no manager, only the animation runs.
    /// </summary>
    private void UpdateSwitch()
    {
        if (m_oWire != null && EnergyManager.m_sInstance != null)
        {
            if (m_bSwitchOn == false)
            {
                EnergyManager.m_sInstance.RemoveObjectEnergy(m_oWire);
            }
            else
            {
                m_oWire.ResetGrid();
                EnergyManager.m_sInstance.AddObjectEnergy(m_oWire);
            }
        }

        StartAnimation();
    }

    public bool IsOn()
    {
        return m_bSwitchOn;
    }

    private void StartAnimation()
    {
        float fCurrentSwitchAngle = m_fOffAngle;
        if (m_bSwitchOn == true)
        {
            fCurrentSwitchAngle = m_fOnAngle;
        }
        else
        {
            // Off targets 360 plus the off angle rather than the off angle itself; with on 90 and
            // off 0, turning off tweens z from 90 up to 360 instead of back down to 0.
            fCurrentSwitchAngle = 360.0f + m_fOffAngle;
        } 


        // Starts from the lever's actual current z angle, so an interrupted animation continues
        // from where the lever really is.
        float fPreviousSwitchAngle = m_oRotationAxis.transform.rotation.eulerAngles.z;
        if (m_oSwitchRotation == null)
        {
            m_oSwitchRotation = new SimpleTween<float> (this, UpdateRotation, m_oSwitchAnimType, fPreviousSwitchAngle, fCurrentSwitchAngle, m_fAnimSpeed);
        }
        else
        {
            // The tween is created once and reused: any running animation is stopped, then
            // retargeted from the current angle to the new one.
            m_oSwitchRotation.StopTween();
            m_oSwitchRotation.SetBorderValue (m_oRotationAxis.transform.rotation.eulerAngles.z, fCurrentSwitchAngle);
        }
     
        m_oSwitchRotation.StartTimeScaleIndependant();
    }

    private void UpdateRotation(float fRotatValue)
    {
        m_oRotationAxis.transform.rotation = Quaternion.Euler (0, 0, fRotatValue);
    }

    private void DisplayGUI()
    {
        // Exactly one of the two icons is active, matching the current state.
        m_oOnGUI.gameObject.SetActive (m_bSwitchOn);
        m_oOffGUI.gameObject.SetActive (!m_bSwitchOn);

        m_bDisplayUI = true;
    }

    private void HideGUI()
    {
        m_oOnGUI.gameObject.SetActive (false);
        m_oOffGUI.gameObject.SetActive (false);

        m_bDisplayUI = false;
    }

    /// <summary>
    /// Acts on every switch in the shared set, whether or not its icons are currently shown.
    /// </summary>
    public static void Hideall()
    {
        foreach (ObjectOnMapFuncEnergySwitch oSwitch in m_oSwitchList)
        {
            oSwitch.HideGUI();
        }
    }
    public static void ShowAll()
    {
        foreach (ObjectOnMapFuncEnergySwitch oSwitch in m_oSwitchList)
        {
            oSwitch.DisplayGUI();
        }
    }

    /// <summary>
    /// Shows the energy map overlay in edit mode while this switch is being set;
    /// HideGUIHelperOnSetting closes it again.
    /// </summary>
    public override void ShowGUIHelperOnSetting()
    {
        base.ShowGUIHelperOnSetting();

        Singleton<MapDisplayManager>.m_sInstance.m_oEnergyMapDisplay.ShowMap(MapDisplay.MapDisplayType.EDIT_DISPLAY_MAP);
    }

    public override void HideGUIHelperOnSetting()
    {
        base.HideGUIHelperOnSetting();

        Singleton<MapDisplayManager>.m_sInstance.m_oEnergyMapDisplay.HideMap(MapDisplay.MapDisplayType.EDIT_DISPLAY_MAP);
    }

    /// <summary>
    /// Selecting the switch opens the same energy map overlay; OnUnselected hides it only while a
    /// MapDisplayManager instance exists.
    /// </summary>
    public override void OnSelected()
    {
        base.OnSelected();
        Singleton<MapDisplayManager>.m_sInstance.m_oEnergyMapDisplay.ShowMap(MapDisplay.MapDisplayType.EDIT_DISPLAY_MAP);
    }
    public override void OnUnselected()
    {
        base.OnUnselected();
        if (MapDisplayManager.m_sInstance != null)
        {
            Singleton<MapDisplayManager>.m_sInstance.m_oEnergyMapDisplay.HideMap(MapDisplay.MapDisplayType.EDIT_DISPLAY_MAP);
        }
    }

    //*********************//
    // Save Fonctions
    // *********************//
    public override void AddData(JObject oData)
    {
        base.AddData(oData);
        // Saved under the m_bSwitch key, which GetData reads back into m_bSwitchOn.
        oData["m_bSwitch"] = m_bSwitchOn;
    }  

    public override void GetData(JObject oData)
    {
        base.GetData(oData);
        // Only the flag is restored here; the wire's energy membership is applied once every
        // object has loaded.
        oData.GetDataVerif<bool>     ("m_bSwitch", ref m_bSwitchOn);
    }

    public override void AfterAllObjectOnMapLoad()
    {
        base.AfterAllObjectOnMapLoad();

        // Runs after all objects load, so the wire on this cell already exists when the saved
        // state is pushed.
        UpdateWire();
        UpdateSwitch();
    }
}
