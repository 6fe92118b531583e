/*
 * Extends the spawned GUI by passing two energy references to the EnergyPlug on the spawned
 * element. Both fields are assigned before Init is called, and the base OnEnable has to run first
 * so that m_oSpawnUI exists.
 */
using UnityEngine;

public class GUIProviderSpawnEnergyPlug : GUIProviderSpawn
{
    public override void OnEnable()
    {
        base.OnEnable();
        EnergyPlug oEnergyPlug = m_oSpawnUI.GetComponent<EnergyPlug>();
        oEnergyPlug.m_oEnergy = m_oEnergy;
        oEnergyPlug.m_oEnergyForDisplayingText = m_oEnergyForDisplayingText;
        oEnergyPlug.Init();
    }

    public ObjectOnMapFuncEnergy m_oEnergy;
    public ObjectOnMapFuncEnergy m_oEnergyForDisplayingText;
}
