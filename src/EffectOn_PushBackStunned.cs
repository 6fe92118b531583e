/*
 * Knocks a character back and stuns it by raising a be-pushed-back event on the target's AI task
 * pool. The task receives the push power and stun duration through the event's ActionInfo. The
 * source is described as a map object when it has that component, and as a character otherwise.
 * Both values are persisted.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using Newtonsoft.Json.Linq;

public class EffectOn_PushBackStunned : EffectOn
{   
    SimpleTween<float> m_oMovingCaracter;
    private Character m_oCharacterPushed;
    private Vector3 m_oPushedDirection;
    private Vector3 m_oStartPositionn;
    private const float F_PUSH_BACK_DURATION = 0.5f;
    private float m_fStunnedDuration = 5f;
    private float m_fPushBackPower = 30f;

    public EffectOn_PushBackStunned() : base()
    {
        
    }
    
    public override void EffectOnCharacter(GameObject oEffectSource, Character oCharacter)
    {
        if (SuccessfulOnCharacter(oCharacter))
        {
            ActionInfo oActionInfo = null;

            // A source carrying both components is treated as a map object.
            if (oEffectSource.GetComponent<ObjectOnMap>() != null)
            {
                oActionInfo = new ActionInfo((oEffectSource.GetComponent<ObjectOnMap>()));
            }
            else if (oEffectSource.GetComponent<Character>() != null)
            {
                oActionInfo = new ActionInfo(oEffectSource.GetComponent<Character>());
            }            

            // Data1 carries the push power and Data2 the stun duration for the pushed-back task.
            oActionInfo.m_fData1 = m_fPushBackPower;
            oActionInfo.m_fData2 = m_fStunnedDuration;
            oCharacter.m_oCharaterAI.m_oTaskPool.ActiveEvent(typeof(TaskOnEventBePushedBack), oActionInfo);
        }

        // Runs whether or not the push succeeded.
        OnAttack(oEffectSource, oCharacter);
    }

    public override EffectType GetEffectType()
    {
        return EffectType.IMMOBILIZE;
    }

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		// Push power and stun duration are saved under their field names.
		oData["m_fStunnedDuration"] = JToken.FromObject(m_fStunnedDuration);

		oData["m_fPushBackPower"] = JToken.FromObject(m_fPushBackPower);
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		oData.GetDataVerif("m_fStunnedDuration", ref m_fStunnedDuration);
		oData.GetDataVerif("m_fPushBackPower", ref m_fPushBackPower);
	}
}
