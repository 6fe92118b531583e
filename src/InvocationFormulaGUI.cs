/*
 * One clickable invocation formula row. SetInvocationFormula fills in the title, duration and
 * ingredient list and stores the index, and OnClick asks InvocationPanel to activate that index.
 * While the row is enabled, its input object sits in the full-screen input mask.
 */
using UnityEngine;
using UnityEngine.UI;

public class InvocationFormulaGUI : MonoBehaviour
{
    public CraftListGUI m_oCraftListGUI;
    public Text m_otitle;
    int m_iInvocationIndex;

    private void OnEnable()
    {
        Object2DInputEvent oInput = GetComponent<Object2DInputEvent>();
        MapBuilderInteraction.m_sMapEditorInteraction.m_oInputFullScreen.m_oMaskList.Add(oInput);
    }

    private void OnDisable()
    {
        Object2DInputEvent oInput = GetComponent<Object2DInputEvent>();
        MapBuilderInteraction.m_sMapEditorInteraction.m_oInputFullScreen.m_oMaskList.Remove(oInput);
    }

    public void SetInvocationFormula(string stitle, float fInvocationDuration, CraftList oCraftList, int iInvocationIndex)
    {
        // The duration is divided by 20 before the hours label is added. For example, 60 is shown
        // as 3.
        m_otitle.text = stitle + " " + (fInvocationDuration / 20f).ToString() + " " + ScriptLocalization.HOURS;
        m_oCraftListGUI.SetList(oCraftList, true, CraftListGUI.DisplayType.HORIZONTAL_CENTERED);
        m_iInvocationIndex = iInvocationIndex;
    }

    public void OnClick()
    {
        InvocationPanel.m_sInvocationPanel.ActivateInvocation(m_iInvocationIndex);        
    }

    
}
