/*
 * Keeps the screen open on outside taps while the map builder is placing objects, walls or floors;
 * in any other builder state an outside tap closes it as usual.
 */
using UnityEngine;

public class FoldScreenConstruction : FoldScreen
{
    public override void OnTapOutside(Object2DInputEvent oObject2DInput)
    {
        if (MapBuilderInteraction.m_sMapEditorInteraction.m_oState != MapBuilderInteraction.BuilderState.SETTING_OBJECT_ON_MAP
            && MapBuilderInteraction.m_sMapEditorInteraction.m_oState != MapBuilderInteraction.BuilderState.SET_WALL
            && MapBuilderInteraction.m_sMapEditorInteraction.m_oState != MapBuilderInteraction.BuilderState.SET_FLOOR)
            base.OnTapOutside(oObject2DInput);
    }
}
