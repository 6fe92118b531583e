/// <summary>
/// While active, eating heals ration quantity times m_fLifeOnHitPerRation, and starting a
/// throw-projectile power task costs m_fHitThrowAttack life. AddModifier and RemoveModifier
/// subscribe and unsubscribe both handlers in pairs, so each call must be matched to avoid double
/// effects.
/// </summary>
public class TraitsSqueleton : CharacterTraits
{
    float m_fHitThrowAttack;

    
    float m_fLifeOnHitPerRation;

    public TraitsSqueleton(TraitsType eTraitsType, LocalizeEnum oName, LocalizeEnum oDescription, float fHitThrowAttack, float fLifeOnEatPerRation)
        : base(eTraitsType, oName, oDescription)
    {
        m_fHitThrowAttack = fHitThrowAttack;
        m_fLifeOnHitPerRation = fLifeOnEatPerRation;
    }

    public override string GetDescription()
    {
        return base.GetDescription().Replace("[VALUE1]", m_fHitThrowAttack.ToString("##.##"))
            .Replace("[VALUE2]", m_fLifeOnHitPerRation.ToString("##.##"));
    }

    public override void AddModifier()
    {
        base.AddModifier();

        m_oCharacter.m_oCallbackEat += OnEat;
        m_oCharacter.m_oCharaterAI.m_oTaskPool.m_oTaskStartCallBack += OnStartTask;
    }

    public void OnEat(float fRationQuantity)
    {
        // Changes life directly with no cap here, for example 3 rations at 1 per ration gives +3
        // life.
        m_oCharacter.m_oCharacterVital.m_fLife += fRationQuantity * m_fLifeOnHitPerRation;
    }

    public void OnStartTask()
    {
        if (m_oCharacter.m_oCharaterAI.m_oTaskPool.m_oCurrentTask is TaskOrderPowerAttackThrowProjectile)
        {
            // The cost is taken when the task starts, straight from life rather than through a hit
            // effect.
            m_oCharacter.m_oCharacterVital.m_fLife -= m_fHitThrowAttack;
        }
    }

    public override void RemoveModifier()
    {
        base.RemoveModifier();

        m_oCharacter.m_oCallbackEat -= OnEat;
        m_oCharacter.m_oCharaterAI.m_oTaskPool.m_oTaskStartCallBack -= OnStartTask;
    }
}
