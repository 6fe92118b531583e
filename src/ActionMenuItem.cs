/*
 * Acts as one entry of the actions menu. While enabled, it adds its input component to the
 * full-screen input mask list and hooks hover and right-click. On hover it turns white and shows
 * mouse hints. A right click clears the whole menu. OnClick runs the stored action on the stored
 * target and then clears the menu.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ActionMenuItem : MonoBehaviour
{
	public string m_oActionText ;
	ActionsMenu	m_oActionsMenu = null;
	public TextMeshProUGUI	m_oActionDescription = null;
	ActionTargetType m_oActionTargetType;
	MapBuilderInteraction.ActionPossibleTarget m_oActionPossibleTarget;

	private void OnEnable()
	{	
		if( MapBuilderInteraction.m_sMapEditorInteraction != null )
		{
			// Skipped when no MapBuilderInteraction exists. OnDisable removes it under the same
			// check.
			MapBuilderInteraction.m_sMapEditorInteraction.m_oInputFullScreen.m_oMaskList.Add(GetComponent<Object2DInputEvent>());
		}
		SetColor(false);

		GetComponent<Object2DInputEvent>().CallbackEnterOnOver += EnterOnOver;
		GetComponent<Object2DInputEvent>().CallbackLeaveOnOver += LeaveOnOver;
		GetComponent<Object2DInputEvent>().CallbackOnRightClick += RightClick;
	}

	private void OnDisable()
	{
		if( MapBuilderInteraction.m_sMapEditorInteraction != null )
		{
			MapBuilderInteraction.m_sMapEditorInteraction.m_oInputFullScreen.m_oMaskList.Remove(GetComponent<Object2DInputEvent>());
		}

		GetComponent<Object2DInputEvent>().CallbackEnterOnOver -= EnterOnOver;
		GetComponent<Object2DInputEvent>().CallbackLeaveOnOver -= LeaveOnOver;
		GetComponent<Object2DInputEvent>().CallbackOnRightClick -= RightClick;
	}

	/// <summary>
	/// Must be called before hover or click, since those use the stored menu and action.
	/// </summary>
	public void SetItem( string sText, ActionTargetType oActionTargetType, MapBuilderInteraction.ActionPossibleTarget oActionPossibleTarget, ActionsMenu oActionsMenu)
	{
		m_oActionsMenu = oActionsMenu;
		m_oActionText = sText;
		m_oActionTargetType = oActionTargetType;
		m_oActionPossibleTarget = oActionPossibleTarget;
		m_oActionDescription.text = sText;
	}

	private void EnterOnOver( Object2DInputEvent oInput )
	{
		SetColor(true);
		MapBuilderInteraction.m_sMapEditorInteraction.m_oMouseInstruction.ShowRightClick(ScriptLocalization.MOUSE_EXIT_MODE);
		MapBuilderInteraction.m_sMapEditorInteraction.m_oMouseInstruction.ShowLeftClick(m_oActionText);
	}

	private void LeaveOnOver( Object2DInputEvent oInput )
	{
		SetColor(false);
	}

	private void RightClick( Object2DInputEvent oInput )
	{
		m_oActionsMenu.Clear();
	}

	public void SetColor( bool bOver )
	{
		if( bOver )
			m_oActionDescription.color = Color.white;
		else
			m_oActionDescription.color = Color.black;
	}

	void OnClick()
	{
		// Action
		MapBuilderInteraction.m_sMapEditorInteraction.ExecuteActionSelectedOnTarget(m_oActionTargetType, m_oActionPossibleTarget);
		m_oActionsMenu.Clear();
	}
}
