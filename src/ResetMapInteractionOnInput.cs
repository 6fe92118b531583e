using UnityEngine;

/// <summary>
/// This script is attached to the "ui_in_game/canvas/DescriptionRoot" with Canvas component.
/// Canvas is a component in Unity GUI system. It controls placement and rendering of
/// all GUI elements, including graphics, non-interactive controls (labels) and
/// interactive controls, such as buttons and input fields.
/// 此脚本将附加到“ui_in_game /canvas/DescriptionRoot”与画布组件。
/// 画布是一个在Unity GUI系统的一部分。控制整个GUI元素，包括图形元素，非交互式控件（标签）自动而交互式控件，如按钮和输入框的位置和渲染。
/// </summary>
public class ResetMapInteractionOnInput : MonoBehaviour
{
    private void OnEnable()
    {
        // Requires an Object2DInputEvent on the same GameObject in both OnEnable and OnDisable.
        GetComponent<Object2DInputEvent>().CallbackTap += OnTap;
    }

    private void OnDisable()
    {
        GetComponent<Object2DInputEvent>().CallbackTap -= OnTap;
    }

    /// <summary>
    /// Clears all monobehav map stuff we are currently working on
    /// 清除所有monobehav地图的东西
    /// </summary>
    private void OnTap(Object2DInputEvent oInput)
    {
        // A tap clears the map selection first and then resets the interaction state.
        MapBuilderInteraction.m_sMapEditorInteraction.ClearSelection();
        MapBuilderInteraction.m_sMapEditorInteraction.ResetToDefaultState();
    }
}
