/*
 * Common base for producers and consumers. It finds the connection cell through an EnergyPlug
 * child and collects the energy grids found at that cell. The signed delta and its text are left
 * to subclasses.
 */
using System.Collections.Generic;

public abstract class ObjectOnMapFuncEnergyDelta : ObjectOnMapFuncEnergy
{
    public override HashSet<EnergyGrid> GetEnergyAttachedToGridAround()
    {
        HashSet<EnergyGrid> t_EnergyGridSet = new HashSet<EnergyGrid>();
        IntVector2 t_GridPos = GetEnergyConnectionPos();
        // A set is used, so the same grid reached more than once is stored only once.
        AddEnergyFunc<ObjectOnMapFuncEnergy>(new IntVector2(t_GridPos.x, t_GridPos.y), ref t_EnergyGridSet);

        return t_EnergyGridSet;
    }

    public override IntVector2 GetEnergyConnectionPos()
    {
        EnergyPlug t_oEnergyPlug = GetComponentInChildren<EnergyPlug>();
        if (t_oEnergyPlug != null)
        {
            return GetComponentInChildren<EnergyPlug>().GetGridPos();
        }
        // Without a plug, the sentinel NegativeOne is returned as the connection position.
        return IntVector2.NegativeOne;
    }

    public abstract float GetEnergyDelta();

    public virtual string GetDeltaText()
    {
        return string.Empty;
    }
}
