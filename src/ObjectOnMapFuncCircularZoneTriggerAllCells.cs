/*
 * Circular trigger zone whose trigger list takes every cell in range, ignoring visibility.
 */
using UnityEngine;

public class ObjectOnMapFuncCircularZoneTriggerAllCells : ObjectOnMapFuncCircularZoneTrigger
{
    public override bool IsVisible(int iX, int iY)
    {
        return true;
    }
}
