/*
 * Makes the source character grab the target. If the target is already being grabbed, the source
 * joins as an extra grabber; otherwise a be-grabbed event task is started on the target. The
 * source then always starts a grabbing order. No OnAttack or OnSupport call happens here.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

public class EffectOn_Grab : EffectOn
{
    /// <summary>
    /// These two constants are used only to fill the description text in this class.
    /// </summary>
    private const float GRABB_DURATION_STRENGTH_LOWER = 2.0f;
    private const float GRABB_DURATION_STRENGTH_HIGHER = 20.0f;

    //----------------------------------------------------------------------------------

    public EffectOn_Grab()
    { }

    //----------------------------------------------------------------------------------

    public override void EffectOnCharacter(GameObject oEffectSource, Character oCharacterTarget)
    {
        if (SuccessfulOnCharacter(oCharacterTarget) == true)
        {
            // The source must carry a Character component, because it is passed to both tasks and
            // its task pool is used below.
            Character oCharacterSource = oEffectSource.GetComponent<Character>();

            // When the target's current task is already TaskOnEventBeGrabbed, the source is added
            // to it instead of restarting the event. This lets several grabbers share one grab.
            if ((oCharacterTarget.m_oCharaterAI.m_oTaskPool.m_oCurrentTask is TaskOnEventBeGrabbed) == true)
            {
                (oCharacterTarget.m_oCharaterAI.m_oTaskPool.m_oCurrentTask as TaskOnEventBeGrabbed).AddGrabber(oCharacterSource);
            }
            else
            {
                oCharacterTarget.m_oCharaterAI.m_oTaskPool.ActiveEvent(typeof(TaskOnEventBeGrabbed), new ActionInfo(oCharacterTarget, oCharacterSource));
            }

            // This runs in both branches, so every successful grab also sets the source grabbing.
            oCharacterSource.m_oCharaterAI.m_oTaskPool.StartOrder(typeof(TaskOrderGrabbing), new ActionInfo(oCharacterSource, oCharacterTarget));
        }
    }

    public override string GetDescription(int iIdentation)
    {
        string strGrabDescription = ScriptLocalization.EFFECT_GRAB.Replace("[DURATION_GRAB_STRONG]", GRABB_DURATION_STRENGTH_HIGHER.ToString() + " " + ScriptLocalization.EFFECT_SECOND).Replace("[DURATION_GRAB_WEAK]", GRABB_DURATION_STRENGTH_LOWER.ToString() + " " + ScriptLocalization.EFFECT_SECOND);

        return base.GetDescription(iIdentation) + new string(' ', iIdentation) + strGrabDescription + " \n";
    }
    //----------------------------------------------------------------------------------

    public override EffectType GetEffectType()
    {
        return EffectType.IMMOBILIZE;
    }

    //----------------------------------------------------------------------------------

    public override void AddData(JObject oData)
    {
        base.AddData(oData);
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);
    }
}
