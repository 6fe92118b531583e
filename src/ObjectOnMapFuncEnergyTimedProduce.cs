/*
 * Makes an energy producer that outputs only for a limited time after each BeginProduce call.
 * Refresh counts the remaining time down while the grid function is active and stops production
 * when it runs out. The duration comes from the electricity database, and the remaining time is
 * saved with the object.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

public class ObjectOnMapFuncEnergyTimedProduce : ObjectOnMapFuncEnergyProduce
{
    public float m_fProduceDeltaTime;
    public float m_fDeltaTimeLeft;

    //*********************//
    // UNITY3D Fonctions
    // *********************//
    public override void Configure()
    {
        base.Configure();
        // Without a database row for this object type, the inspector value of m_fProduceDeltaTime
        // is kept.
        if (ElectricityDataBase.Instance.Rows.ContainsKey(GetObjectOnMapAttach().GetObjectOnMapType()))
        {
            m_fProduceDeltaTime = ElectricityDataBase.Instance.Rows[GetObjectOnMapAttach().GetObjectOnMapType()]._ElectricityOutputDeltaTime;
        }
    }

    public override void Refresh(float fDeltaTime)
    {
        base.Refresh(fDeltaTime);

        if (m_bProducingEnergy == true && (GetObjectOnMapAttach() as ObjectOnMapGrid).m_bIsFunctionActive == true)
        {
            // For example, with a 10 s duration and 0.5 s ticks, production stops on the 20th
            // active tick; time while inactive does not count.
            m_fDeltaTimeLeft -= fDeltaTime;
            if (m_fDeltaTimeLeft <= 0)
            {
                m_bProducingEnergy = false;
            }
        }
    }

    //*********************//
    // Code Fonctions
    // *********************//
    public void BeginProduce()
    {
        m_fDeltaTimeLeft = m_fProduceDeltaTime;
        m_bProducingEnergy = true;
    }

    public override string GetEnergyText()
    {
        // Prefixes "+0.." to the base text, showing the output as a range starting at zero.
        return "+0.." + base.GetEnergyText();
    }


    //*********************//
    // Save Fonctions
    // *********************//
    public override void AddData(JObject oData)
    {
        base.AddData(oData);
        oData["m_fDeltaTimeLeft"] = m_fDeltaTimeLeft;
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);
        oData.GetDataVerif<float>  ("m_fDeltaTimeLeft", ref m_fDeltaTimeLeft);

    }
}
