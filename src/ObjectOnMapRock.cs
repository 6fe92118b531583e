/*
 * Marks a map cell as a rock that holds a quantity, starting at 1000 on each enable unless a save
 * overrides it. On disable it withdraws its cell from RockManager's pick-up list and hides its
 * pick icon.
 */
using Newtonsoft.Json.Linq;
using UnityEngine;

public class ObjectOnMapRock : ObjectOnMapEnvironnement
{
    public float m_RockQuantity;
    private GameObject m_oPickIcon;

    public override void OnEnable()
    {
        base.OnEnable();
        m_RockQuantity = 1000;
    }

    override public void OnDisable()
    {
        base.OnDisable();
        
        // RockManager knows rocks by grid cell, so the cell must still be the rock's own.
        RemoveRockToBePicked();
        if (m_oPickIcon != null)
        {
            m_oPickIcon.SetActive(false);
        }
    }
    override public void AddData(JObject oData)
    {
        base.AddData(oData);
        
        oData["RockQuantity"] = m_RockQuantity;
    }

    override public void GetData(JObject oData)
    {
        base.GetData(oData);

        JToken oJson;
        if (oData.TryGetValue("RockQuantity", out oJson))
        {
            m_RockQuantity = oJson.ToObject<float>();
        }
    }

    public void RemoveRockToBePicked()
    {
        RockManager.m_sRockManager.RemoveRockToPickUp(m_oGridPosition.x, m_oGridPosition.y);
    }
}
