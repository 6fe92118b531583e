/*
 * Simulates electricity for grids of energy objects linked by wire, balancing production,
 * consumption and batteries on a fixed tick. A coroutine started in OnEnable calls the private
 * UpdateEnergy every half second. That pass sums each grid, drains or charges batteries, shares
 * any surplus among extra consumers, and sorts grids into not-enough and enough sets. Only after
 * every grid is computed does it notify each object, and after the wait each object also gets a
 * per-tick Refresh. AddObjectEnergy and RemoveObjectEnergy keep grids in step with map edits,
 * either merging neighbouring grids through Fusion or taking a grid apart and rebuilding it from
 * its members.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnergyManager : Singleton<EnergyManager>
{
    /// <summary>
    /// Seconds between energy ticks. The same value is passed as the delta time to batteries and to
    /// each object's Refresh, so changing it changes both the pace and the per-tick amounts they
    /// receive.
    /// </summary>
    public const float F_ENERGY_FEFRESH_DELTA_TIME = 0.5f;
    /// <summary>
    /// When the leftover surplus falls to this value or below, the battery-charging loop stops.
    /// Refresh also passes it as the delta time for an immediate recompute.
    /// </summary>
    public const float F_ENERGY_ALMOST_EMPTY = 0.0001f;
    /// <summary>
    /// Every grid the manager ticks. Grids enter through AddGrid and leave when Fusion merges them
    /// away or RemoveObjectEnergy takes them apart.
    /// </summary>
    private HashSet<EnergyGrid> m_oEnergyGridList = new HashSet<EnergyGrid>();
    /// <summary>
    /// Rebuilt on every UpdateEnergy call: one set holds grids whose demand was met, the other
    /// holds grids whose objects must be told energy is lacking.
    /// </summary>
    private HashSet<EnergyGrid> m_oEnergyGridPositiveEnergyList = new HashSet<EnergyGrid>();
    private HashSet<EnergyGrid> m_oEnergyGridNegativeList = new HashSet<EnergyGrid>();
    /// <summary>
    /// Scratch sets are reused to avoid allocations. They are kept separate so that Fusion, reached
    /// from RemoveObjectEnergy through AddObjectEnergy, does not overwrite the member list being
    /// walked.
    /// </summary>
    private HashSet<ObjectOnMapFuncEnergy> m_oEnergyListTempRemove = new HashSet<ObjectOnMapFuncEnergy>();
    private HashSet<ObjectOnMapFuncEnergy> m_oEnergyListTempFusion = new HashSet<ObjectOnMapFuncEnergy>();

    private void OnEnable()
    {
        StartCoroutine(UpdateEnergy());
    }

    private void OnDisable()
    {
        m_oEnergyGridList.Clear();
        m_oEnergyGridPositiveEnergyList.Clear();
        m_oEnergyGridNegativeList.Clear();
    }

    // Use a coroutine to refresh since we don't have access to the timespan in Game.Update
    private IEnumerator UpdateEnergy()
    {
        while (true)
        {
            UpdateEnergy(F_ENERGY_FEFRESH_DELTA_TIME);
            // Balance is computed first; then, after the wait, each object gets its time-based
            // Refresh with the fixed delta.
            yield return new WaitForSeconds(F_ENERGY_FEFRESH_DELTA_TIME);
            foreach (EnergyGrid oEnergyGrid in m_oEnergyGridList)
            {
                foreach (ObjectOnMapFuncEnergy oObjectOnMapFuncEnergy in oEnergyGrid.m_oEnergy)
                {
                    oObjectOnMapFuncEnergy.Refresh(F_ENERGY_FEFRESH_DELTA_TIME);
                }
            }
        }
    }

    // Really the heart of the system. Iterates trough every grid connected to by wire.
    // Assumes there is no overlapping between the consume and produce plug / DC at the same location.
    private void UpdateEnergy(float fDeltaTime)
    {
        // Both sets are rebuilt from scratch so a grid never stays in the category it had on the
        // last tick.
        m_oEnergyGridPositiveEnergyList.Clear();
        m_oEnergyGridNegativeList.Clear();
        foreach (EnergyGrid oEnergyGrid in m_oEnergyGridList)
        {
            float fEnergyDelta = 0;
            float fEnergyProduceTotal = 0;
            float fEnergyConsumeTotal = 0;
            float fEnergyOutputFromBattery = 0;
            // produce is a positif number, consume is a negativ number
            foreach (ObjectOnMapFuncEnergyProduce oObjectOnMapFuncEnergyUseProduce in oEnergyGrid.m_oEnergyUseProduce)
            {
                fEnergyProduceTotal += oObjectOnMapFuncEnergyUseProduce.GetEnergyDelta();
            }
            foreach (ObjectOnMapFuncEnergyConsume oObjectOnMapFuncEnergyUseConsume in oEnergyGrid.m_oEnergyUseConsume)
            {
                fEnergyConsumeTotal += oObjectOnMapFuncEnergyUseConsume.GetEnergyDelta();
            }
            // Example: producers give 10 and consumers give -15, so the delta is -5 before
            // batteries are used.
            fEnergyDelta = fEnergyProduceTotal + fEnergyConsumeTotal;
            // Classic batteries draining
            if (fEnergyDelta < 0)
            {
                foreach (ObjectOnMapFuncEnergyBattery oObjectOnMapFuncEnergyUseBattery in oEnergyGrid.m_oEnergyBattery)
                {
                    // Each battery is asked for the whole remaining shortfall and returns what it
                    // gave. Continuing the example, a battery giving 3 leaves -2 for the next
                    // battery.
                    float fOutput = oObjectOnMapFuncEnergyUseBattery.TryGetEnergy(-fEnergyDelta, fDeltaTime);
                    fEnergyDelta += fOutput;
                    fEnergyOutputFromBattery += fOutput;
                }
            }
            // The remaining energy is divided equally between the extra consumers
            // This also means that is the lamp does not have the required energy it's not going to work at all since energy is equaly divided between them.
            if (fEnergyDelta > 0)
            {
                // Counting first lets the surplus be split evenly; with a surplus of 6 and 3 extra
                // consumers, each is offered 2.
                int iExtraConsumer = 0;
                foreach (ObjectOnMapFuncEnergyConsume oObjectOnMapFuncEnergyUseConsume in oEnergyGrid.m_oEnergyUseConsume)
                {
                    if (oObjectOnMapFuncEnergyUseConsume is ObjectOnMapFuncEnergyConsumeExtra)
                    {
                        iExtraConsumer++;
                    }
                }
                if (iExtraConsumer > 0)
                {
                    float fEnergyPerExtraConsumer = fEnergyDelta / iExtraConsumer;
                    foreach (ObjectOnMapFuncEnergyConsume oObjectOnMapFuncEnergyUseConsume in oEnergyGrid.m_oEnergyUseConsume)
                    {
                        if (oObjectOnMapFuncEnergyUseConsume is ObjectOnMapFuncEnergyConsumeExtra)
                        {
                            // GetExtraEnergy returns how much the consumer actually takes, and
                            // only that amount is taken from the surplus, so anything refused
                            // stays available for battery charging.
                            float fConsumerEnergy = (oObjectOnMapFuncEnergyUseConsume as ObjectOnMapFuncEnergyConsumeExtra).GetExtraEnergy(fEnergyPerExtraConsumer);
                            fEnergyDelta -= fConsumerEnergy;
                        }
                    }
                }
            }
            // Classic consume state  machine stuff
            if (fEnergyDelta < 0 || (fEnergyDelta == 0 && fEnergyConsumeTotal == 0))
            {
                m_oEnergyGridNegativeList.Add(oEnergyGrid);
                // Wires receive the raw production and consumption totals, not the figures after
                // batteries or extra consumers.
                SetEnergyPassingThroughWire(fEnergyProduceTotal, fEnergyConsumeTotal, oEnergyGrid);
            }
            else
            {
                // Battery charging
                if (fEnergyDelta > 0 && oEnergyGrid.m_oEnergyBattery.Count > 0)
                {
                    // Each battery is offered at least 1 per pass. With a surplus of 3 and 4
                    // batteries, the share of 0.75 is raised to 1, so through Mathf.Min the first
                    // three batteries can take the whole surplus. Passes repeat until every
                    // battery reports full or the surplus falls to F_ENERGY_ALMOST_EMPTY.
                    float fEnergyPerBattery = Mathf.Max(1f, fEnergyDelta / oEnergyGrid.m_oEnergyBattery.Count);
                    bool bFully = false;
                    while (!bFully && fEnergyDelta > F_ENERGY_ALMOST_EMPTY)
                    {
                        bFully = true;
                        foreach (ObjectOnMapFuncEnergyBattery oObjectOnMapFuncEnergyUseBattery in oEnergyGrid.m_oEnergyBattery)
                        {
                            // TryAddEnergy returns what the battery stored, and that amount is
                            // taken from the surplus before the next battery and pass.
                            fEnergyDelta -= oObjectOnMapFuncEnergyUseBattery.TryAddEnergy(Mathf.Min(fEnergyDelta, fEnergyPerBattery), fDeltaTime);
                            if (!oObjectOnMapFuncEnergyUseBattery.FullyCharged())
                            {
                                bFully = false;
                            }
                        }
                    }
                }
                m_oEnergyGridPositiveEnergyList.Add(oEnergyGrid);
                SetEnergyPassingThroughWire(fEnergyProduceTotal, fEnergyConsumeTotal, oEnergyGrid);
            }
        }

        // Notifications come after the whole loop, so each object's callback sees every grid
        // already classified and its batteries already updated.
        foreach (EnergyGrid oEnergyGrid in m_oEnergyGridNegativeList)
        {
            foreach (ObjectOnMapFuncEnergy oObjectOnMapFuncEnergy in oEnergyGrid.m_oEnergy)
            {
                oObjectOnMapFuncEnergy.RefreshNotEnoughEnergy();
            }
        }

        foreach (EnergyGrid oEnergyGrid in m_oEnergyGridPositiveEnergyList)
        {
            foreach (ObjectOnMapFuncEnergy oObjectOnMapFuncEnergy in oEnergyGrid.m_oEnergy)
            {
                oObjectOnMapFuncEnergy.RefreshEnoughEnergy();
            }
        }
    }

    // To call when placing a new energy consuming building
    public void Refresh()
    {
        // Runs a full balance pass immediately, outside the coroutine rhythm, with
        // F_ENERGY_ALMOST_EMPTY as the delta time instead of the tick length.
        UpdateEnergy(F_ENERGY_ALMOST_EMPTY);
    }

    public void SetEnergyPassingThroughWire(float fEnergyProduce, float fEnergyConsume, EnergyGrid oGrid)
    {
        foreach (ObjectOnMapFuncEnergyWire oObjectOnMapFuncEnergyUseWire in oGrid.m_oEnergyWire)
        {
            oObjectOnMapFuncEnergyUseWire.SetEnergyPassingThrough(fEnergyProduce, fEnergyConsume);
        }
    }

    // AddObjectEnergy or RemoveObjectEnergy are quiet equivalent and not ideal. The problem is there is no concept of grid management.

    public void AddGrid(EnergyGrid oEnergyGrid)
    {
        // The set is a HashSet, so adding a grid that is already tracked changes nothing.
        m_oEnergyGridList.Add(oEnergyGrid);
    }

    // To call when placing an object on map
    public void AddObjectEnergy(ObjectOnMapFuncEnergy oObjectOnMapFuncEnergy)
    {
        // Each neighbouring grid found around the object is merged into the object's own grid.
        // With no grid around, the object's grid is left as it is.
        HashSet<EnergyGrid> oAttachedGrid = oObjectOnMapFuncEnergy.GetEnergyAttachedToGridAround();
        if (oAttachedGrid.Count != 0)
        {
            foreach (EnergyGrid oEnergyGrid in oAttachedGrid)
            {
                Fusion(oObjectOnMapFuncEnergy.GetGrid(), oEnergyGrid);
            }
        }
    }

    // To call when removing an Object from the map
    public void RemoveObjectEnergy(ObjectOnMapFuncEnergy oObjectOnMapFuncEnergy)
    {
        EnergyGrid oGrid = oObjectOnMapFuncEnergy.GetGrid();
        // Nothing happens if the object has no grid or the grid map is already gone.
        if (oGrid != null && GridMap.m_sGridMap != null)
        {
            // The whole grid is dropped and its remaining members are rebuilt into grids, because
            // removing one object may split a grid in two.
            m_oEnergyGridList.Remove(oGrid);
            m_oEnergyListTempRemove.Clear();
            // Members are copied because the grid's own sets change as members are removed from
            // it.
            m_oEnergyListTempRemove.UnionWith(oGrid.m_oEnergy);
            // The removed object is detached here and skipped in both loops below, so it joins no
            // rebuilt grid.
            oObjectOnMapFuncEnergy.SetGrid(null);
            foreach (ObjectOnMapFuncEnergy oObjectOnMapFuncEnergyToRemoveFromGrid in m_oEnergyListTempRemove)
            {
                if (oObjectOnMapFuncEnergyToRemoveFromGrid != oObjectOnMapFuncEnergy)
                {
                    oGrid.RemoveToGrid(oObjectOnMapFuncEnergyToRemoveFromGrid);
                }
            }
            foreach (ObjectOnMapFuncEnergy oObjectOnMapFuncEnergyToAdd in m_oEnergyListTempRemove)
            {
                if (oObjectOnMapFuncEnergyToAdd != oObjectOnMapFuncEnergy) // Must add it again because even if it was removed before it got the old grid
                {
                    AddObjectEnergy(oObjectOnMapFuncEnergyToAdd);
                }
            }
        }
    }

    private void Fusion(EnergyGrid oGridDestination, EnergyGrid oGridToFusion)
    {
        // Merging a grid with itself does nothing; otherwise every member set of the source is
        // unioned into the destination.
        if (oGridDestination != oGridToFusion)
        {
            oGridDestination.m_oEnergyBattery.UnionWith(oGridToFusion.m_oEnergyBattery);
            oGridDestination.m_oEnergyUseProduce.UnionWith(oGridToFusion.m_oEnergyUseProduce);
            oGridDestination.m_oEnergyUseConsume.UnionWith(oGridToFusion.m_oEnergyUseConsume);
            oGridDestination.m_oEnergyWire.UnionWith(oGridToFusion.m_oEnergyWire);
            oGridDestination.m_oEnergy.UnionWith(oGridToFusion.m_oEnergy);
            // Iterating a copy keeps the loop independent of whatever SetGrid changes on the
            // source grid's sets.
            m_oEnergyListTempFusion.Clear();
            m_oEnergyListTempFusion.UnionWith(oGridToFusion.m_oEnergy);
            foreach (ObjectOnMapFuncEnergy oTest in m_oEnergyListTempFusion)
            {
                oTest.SetGrid(oGridDestination);
            }
            // The absorbed grid stops being ticked; the destination is not added to the list here.
            m_oEnergyGridList.Remove(oGridToFusion);
        }
    }

    public void AfterLoad()
    {
        // After loading, one immediate pass sets every object's energy state without waiting for
        // the first tick.
        Refresh();
    }

    public void OnDrawGizmos()
    {
        // The global random seed is saved and set to 0 so grid colours come out the same on each
        // redraw while the set's order holds. It is restored at the end so gameplay randomness is
        // unaffected.
        int iSeed = UnityEngine.Random.seed;
        UnityEngine.Random.seed = 0;
        foreach (EnergyGrid oEnergyGrid in m_oEnergyGridList)
        {
            Gizmos.color = new Color(UnityEngine.Random.value, UnityEngine.Random.value, UnityEngine.Random.value, 0.5f);
            foreach (ObjectOnMapFuncEnergy oEnergy in oEnergyGrid.m_oEnergy)
            {
                ObjectOnMapGrid oObjectOnMapGridWithPos = oEnergy.GetComponent<ObjectOnMapGrid>();
                if (oObjectOnMapGridWithPos != null)
                {
                    // Covers every cell of the footprint: x grows from the stored position and y
                    // shrinks from it, so a 2 by 2 object at (5,5) fills (5,5), (5,4), (6,5) and
                    // (6,4).
                    for (int iX = oObjectOnMapGridWithPos.m_oGridPosition.x; iX < oObjectOnMapGridWithPos.m_oGridPosition.x + oObjectOnMapGridWithPos.m_iGridWidth; iX++)
                    {
                        for (int iY = oObjectOnMapGridWithPos.m_oGridPosition.y; iY > oObjectOnMapGridWithPos.m_oGridPosition.y - oObjectOnMapGridWithPos.m_iGridHeight; iY--)
                        {
                            Gizmos.DrawCube(GridMap.m_sGridMap.GetCenterCell(new IntVector2(iX, iY)), Vector3.one * GridMap.m_sGridMap.m_fCellWidth);
                        }
                    }
                }
                else
                {
                    // Objects without a grid footprint get a single cell-sized cube at their
                    // attach point.
                    Gizmos.DrawCube(oEnergy.GetObjectOnMapAttach().GetCenterWorldPos(), Vector3.one * GridMap.m_sGridMap.m_fCellWidth);
                }
            }
        }
        UnityEngine.Random.seed = iSeed;
    }
}
