/*
 * Keeps the membership of one energy grid. Each energy object is filed in a set for its kind and
 * in the set of all members. AddToGrid links the object to the grid through SetGrid, and
 * RemoveToGrid unlinks it through ResetGrid.
 */
using System;
using System.Collections.Generic;

public class EnergyGrid
{
	/// <summary>
	/// Removing an object that is not a member changes no set, but ResetGrid is still called on it.
	/// </summary>
	public void RemoveToGrid(ObjectOnMapFuncEnergy oObjectOnMapFuncEnergy)
	{
		
		// Only the first matching type check files the object, so it sits in at most one typed
		// set.
		if (oObjectOnMapFuncEnergy is ObjectOnMapFuncEnergyBattery)
		{
			this.m_oEnergyBattery.Remove(oObjectOnMapFuncEnergy as ObjectOnMapFuncEnergyBattery);
		}
		else if (oObjectOnMapFuncEnergy is ObjectOnMapFuncEnergyProduce)
		{
			this.m_oEnergyUseProduce.Remove(oObjectOnMapFuncEnergy as ObjectOnMapFuncEnergyProduce);
		}
		else if (oObjectOnMapFuncEnergy is ObjectOnMapFuncEnergyConsume)
		{
			this.m_oEnergyUseConsume.Remove(oObjectOnMapFuncEnergy as ObjectOnMapFuncEnergyConsume);
		}
		else if (oObjectOnMapFuncEnergy is ObjectOnMapFuncEnergyWire)
		{
			this.m_oEnergyWire.Remove(oObjectOnMapFuncEnergy as ObjectOnMapFuncEnergyWire);
		}
		this.m_oEnergy.Remove(oObjectOnMapFuncEnergy);
		oObjectOnMapFuncEnergy.ResetGrid();
	}

	public void AddToGrid(ObjectOnMapFuncEnergy oObjectOnMapFuncEnergy)
	{
		// The m_oEnergy check ignores duplicate adds, so SetGrid runs once per membership.
		if (!this.m_oEnergy.Contains(oObjectOnMapFuncEnergy))
		{
			if (oObjectOnMapFuncEnergy is ObjectOnMapFuncEnergyBattery)
			{
				this.m_oEnergyBattery.Add(oObjectOnMapFuncEnergy as ObjectOnMapFuncEnergyBattery);
			}
			else if (oObjectOnMapFuncEnergy is ObjectOnMapFuncEnergyProduce)
			{
				this.m_oEnergyUseProduce.Add(oObjectOnMapFuncEnergy as ObjectOnMapFuncEnergyProduce);
			}
			else if (oObjectOnMapFuncEnergy is ObjectOnMapFuncEnergyConsume)
			{
				this.m_oEnergyUseConsume.Add(oObjectOnMapFuncEnergy as ObjectOnMapFuncEnergyConsume);
			}
			else if (oObjectOnMapFuncEnergy is ObjectOnMapFuncEnergyWire)
			{
				this.m_oEnergyWire.Add(oObjectOnMapFuncEnergy as ObjectOnMapFuncEnergyWire);
			}
			this.m_oEnergy.Add(oObjectOnMapFuncEnergy);
			oObjectOnMapFuncEnergy.SetGrid(this);
		}
	}

	public HashSet<ObjectOnMapFuncEnergyBattery> m_oEnergyBattery = new HashSet<ObjectOnMapFuncEnergyBattery>();

	public HashSet<ObjectOnMapFuncEnergyProduce> m_oEnergyUseProduce = new HashSet<ObjectOnMapFuncEnergyProduce>();

	public HashSet<ObjectOnMapFuncEnergyConsume> m_oEnergyUseConsume = new HashSet<ObjectOnMapFuncEnergyConsume>();

	public HashSet<ObjectOnMapFuncEnergyWire> m_oEnergyWire = new HashSet<ObjectOnMapFuncEnergyWire>();

	/// <summary>
	/// Every member, whatever its kind; AddToGrid uses it as the membership test.
	/// </summary>
	public HashSet<ObjectOnMapFuncEnergy> m_oEnergy = new HashSet<ObjectOnMapFuncEnergy>();

	private int iEnergy;
}
