/*
 * Shows plug, unplug or preview icons and an energy text for one energy object, and keeps them in
 * step with that object and the map cell under it. Init registers the plug in a static list and
 * subscribes to the object's events. OnEnergySetOnMap then hooks the grid callbacks of the plug's
 * cell, so placing, building or removing anything there refreshes the icons. The static ShowAll
 * and HideAll toggle every registered plug and record the choice in a shared flag that plugs
 * initialised later will follow. OnDisable undoes the registration and every subscription.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class EnergyPlug : MonoBehaviour
{
    /// <summary>
    /// Holds every initialised, enabled plug. Init fills it, OnDisable empties it, and ShowAll and
    /// HideAll walk it.
    /// </summary>
    public static List<EnergyPlug> m_oEnergyPlugList = new List<EnergyPlug>();
    public ObjectOnMapFuncEnergy m_oEnergy;
    /// <summary>
    /// When set, the text shows this object's energy instead of the energy of m_oEnergy.
    /// </summary>
    public ObjectOnMapFuncEnergy m_oEnergyForDisplayingText;
    /// <summary>
    /// True between ShowAll and HideAll; Init reads it so new plugs match the current view.
    /// </summary>
    private static bool m_bAllShown = false;
    /// <summary>
    /// IntVector2.NegativeOne marks that no cell callbacks are hooked.
    /// </summary>
    private IntVector2 m_oGridpos;
    public Image m_oPlugGUI;
    public Image m_oPlugPreviewGUI;
    public Image m_oUnPlugGUI;
    public TextMeshProUGUI m_oEnergyText;
    private bool m_bShown = false; // Potential optim to only refresh what is being shown if overhead :/

    public void OnEnable()
    {
        HideGUI();
    }

    public void Init()
    {
        m_oEnergyPlugList.Add(this);
        m_oEnergy.m_oPlugChange += RefreshDisplay;
        m_oEnergy.m_oEnergySetOnMap += OnEnergySetOnMap;
        m_oEnergy.m_oUpdatePowerTextDisplay += RefreshTextDisplay;
        m_oEnergy.m_oUpdateActiveExceptEnergy += RefreshDisplay;
        // Only the flag is set here, and RefreshDisplay below then draws the icons. The text stays
        // as OnEnable left it until Show is called.
        if(m_bAllShown)
        {
            m_bShown = true;
        }
        RefreshDisplay();
    }

    void OnDisable()
    {
        Hide();
        m_oEnergyPlugList.Remove(this);
        if (m_oEnergy != null)
        {
            m_oEnergy.m_oPlugChange -= RefreshDisplay;
            m_oEnergy.m_oEnergySetOnMap -= OnEnergySetOnMap;
            m_oEnergy.m_oUpdatePowerTextDisplay -= RefreshTextDisplay;
            m_oEnergy.m_oUpdateActiveExceptEnergy -= RefreshDisplay;
            // Cell callbacks are unhooked only when a cell was recorded and the grid map still
            // exists.
            if (GridMap.m_sGridMap != null && m_oGridpos.Equals(IntVector2.NegativeOne) == false)
            {
                GridMap.m_sGridMap.m_oObjectOnMapGridCallbackAddOnMap[m_oGridpos.x, m_oGridpos.y] -= GridObjectCallBackAdd;
                GridMap.m_sGridMap.m_oObjectOnMapGridCallbackBuildOnMap[m_oGridpos.x, m_oGridpos.y] -= GridObjectCallBackAdd;
                GridMap.m_sGridMap.m_oObjectOnMapGridCallbackRemoveFromMap[m_oGridpos.x, m_oGridpos.y] -= GridObjectCallBackRemove;
            }
        }
        m_oGridpos = IntVector2.NegativeOne;
    }

    private void OnDestroy()
    {
        // The shared flag is cleared only when the scene holding the plugs is torn down, so plugs
        // created later start hidden until the next ShowAll.
        if (gameObject.scene.isLoaded == false)
        {
            m_bAllShown = false;
        }
    }

    private void OnEnergySetOnMap()
    {
        // Moving to a new cell first unhooks the old one, so callbacks are never doubled or left
        // behind.
        if (m_oGridpos.Equals(IntVector2.NegativeOne) == false)
        {
            GridMap.m_sGridMap.m_oObjectOnMapGridCallbackAddOnMap[m_oGridpos.x, m_oGridpos.y] -= GridObjectCallBackAdd;
            GridMap.m_sGridMap.m_oObjectOnMapGridCallbackBuildOnMap[m_oGridpos.x, m_oGridpos.y] -= GridObjectCallBackAdd;
            GridMap.m_sGridMap.m_oObjectOnMapGridCallbackRemoveFromMap[m_oGridpos.x, m_oGridpos.y] -= GridObjectCallBackRemove;
        }
        RefreshGridPos();
        GridMap.m_sGridMap.m_oObjectOnMapGridCallbackAddOnMap[m_oGridpos.x, m_oGridpos.y] += GridObjectCallBackAdd;
        GridMap.m_sGridMap.m_oObjectOnMapGridCallbackBuildOnMap[m_oGridpos.x, m_oGridpos.y] += GridObjectCallBackAdd;
        GridMap.m_sGridMap.m_oObjectOnMapGridCallbackRemoveFromMap[m_oGridpos.x, m_oGridpos.y] += GridObjectCallBackRemove;
    }

    public static void ShowAll()
    {
        foreach (EnergyPlug oEnergyPlug in m_oEnergyPlugList)
        {
            oEnergyPlug.Show();
            // Only z is changed, to -1, keeping the plug's x and y.
            oEnergyPlug.transform.position = new Vector3(oEnergyPlug.transform.position.x, oEnergyPlug.transform.position.y, -1);
        }
        m_bAllShown = true;
    }

    public static void HideAll()
    {
        foreach (EnergyPlug oEnergyPlug in m_oEnergyPlugList)
        {
            oEnergyPlug.Hide();
        }
        m_bAllShown = false;
    }

    public IntVector2 GetGridPos()
    {
        // The cell is recomputed from the transform on each call, so a moved plug reports its
        // current cell.
        RefreshGridPos();
        return m_oGridpos;
    }

    private void RefreshGridPos()
    {
        if (GridMap.m_sGridMap != null)
        {
            // Without a grid map, the last recorded cell is kept.
            m_oGridpos = GridMap.m_sGridMap.GetGridPositionFromWorldPos(transform.position);
        }
    }

    private void GridObjectCallBackAdd(ObjectOnMapGrid oObjectOnMapGrid, int iX, int iy)
    {
        RefreshDisplay();
    }

    private void GridObjectCallBackRemove(ObjectOnMapGrid oObjectOnMapGrid, int iX, int iy)
    {
        RefreshDisplay();
    }

    private void RefreshDisplay()
    {
        // The choice follows m_bShown, so event callbacks on a hidden plug keep its icons off.
        if (m_bShown)
        {
            DisplayGUI();
        }
        else
        {
            HideGUI();
        }
    }

    private void HideGUI()
    {
        m_oPlugGUI.gameObject.SetActive(false);
        m_oUnPlugGUI.gameObject.SetActive(false);
        m_oPlugPreviewGUI.gameObject.SetActive(false);
        m_oEnergyText.gameObject.SetActive(false);
    }

    private void DisplayGUI()
    {
        if (m_oPlugGUI != null && m_oUnPlugGUI != null && m_oPlugPreviewGUI != null)
        {
            m_oPlugGUI.gameObject.SetActive(false);
            m_oUnPlugGUI.gameObject.SetActive(false);
            m_oPlugPreviewGUI.gameObject.SetActive(false);
            // An unfinished wire build on the plug's cell shows only the preview icon; otherwise
            // exactly one of the plug or unplug icons is shown.
            ObjectOnMap oObjectOnMap = GridMap.m_sGridMap.GetObjectOnMapGridWithFunc(m_oGridpos, typeof(ObjectOnMapFuncEnergyWire));
            if (oObjectOnMap != null && (oObjectOnMap as ObjectOnMapBuild).IsBuildFinish() == false)
            {
                m_oPlugPreviewGUI.gameObject.SetActive(true);
            }
            else
            {
                m_oPlugGUI.gameObject.SetActive(!m_oEnergy.IsUnplug());
                m_oUnPlugGUI.gameObject.SetActive(m_oEnergy.IsUnplug());
                // Grey means something other than energy keeps the object inactive.
                if (m_oEnergy.m_bActiveConditionExcludingEnergy == true)
                {
                    m_oPlugGUI.color = Color.white;
                    m_oUnPlugGUI.color = Color.white;
                }
                else
                {
                    m_oPlugGUI.color = ColorManager.DimGray;
                    m_oUnPlugGUI.color = ColorManager.DimGray;
                }
            }
        }
        else
        {
            Debug.LogWarning("m_oFootGUI == null" + gameObject.name);
        }
    }

    public void Show()
    {
        DisplayGUI();
        m_bShown = true;
        // The text is switched on only here; RefreshDisplay never re-enables it, while HideGUI
        // turns it off.
        m_oEnergyText.gameObject.SetActive(true);
        RefreshTextDisplay();
    }

    public void Hide()
    {
        m_bShown = false;
        HideGUI();
    }

    public void RefreshTextDisplay()
    {
        if (m_oEnergyForDisplayingText != null)
        {
            m_oEnergyText.text = m_oEnergyForDisplayingText.GetEnergyText();
        }
        else
        {
            m_oEnergyText.text = m_oEnergy.GetEnergyText();
        }
    }
}
