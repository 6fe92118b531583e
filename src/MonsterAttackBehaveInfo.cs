/*
 * Panel with defence, neutral and attack toggles for a monster's attacker behaviour. It subscribes
 * to the AI's behaviour-change callback so the highlight follows changes made anywhere. The
 * buttons set the behaviour, and ApplyAll copies it to every active monster. Every action checks
 * that the character is a Monster and treats its AI as AttackerAI.
 */
using UnityEngine;
using TMPro;


public class MonsterAttackBehaveInfo : CharacterInfo
{
    public GameObject				m_oDefenseSelected;
    public GameObject 				m_oNeutralSelected;
    public GameObject				m_oAttackSelected;

    public TextMeshProUGUI		m_oDefenseText;
    public TextMeshProUGUI 		m_oNeutralText;
    public TextMeshProUGUI		m_oAttackText;

    public GameObject m_oRoot;
    
    public void             OnEnable ()
    {
        m_oDefenseText.text = ScriptLocalization.ATTACKAI_BEHAVE_DEFENSE_TITLE;
        m_oNeutralText.text = ScriptLocalization.ATTACKAI_BEHAVE_NEUTRAL_TITLE;
        m_oAttackText.text = ScriptLocalization.ATTACKAI_BEHAVE_ATTACK_TITLE;
        // Removing before adding keeps a re-enabled panel from subscribing twice.
        RemoveCallback();
        AddCallback();
    }

    public void OnDisable()
    {
        RemoveCallback();
    }

    void AddCallback()
    {
        if(m_oCharacter != null && m_oCharacter is Monster)
        {
            (m_oCharacter.m_oCharaterAI as AttackerAI).m_oOnAttackerBehaveChangeCallback += RefreshBehaveState;
        }
    }

    void RemoveCallback()
    {
        if (m_oCharacter != null && m_oCharacter is Monster)
        {
            (m_oCharacter.m_oCharaterAI as AttackerAI).m_oOnAttackerBehaveChangeCallback -= RefreshBehaveState;
        }
    }

    public void RefreshBehaveState(AttackerAI.Behave eBehave)
    {
        // The defend bit wins over the attack bit, so a value holding both shows defence; a value
        // with neither shows neutral.
        if((eBehave & AttackerAI.Behave.DEFEND_GROUP) != 0)
        {
            m_oDefenseSelected.SetActive(true);
            m_oNeutralSelected.SetActive(false);
            m_oAttackSelected.SetActive(false);
        }
        else if((eBehave & AttackerAI.Behave.NICE_MONSTER_ATTACKING) != 0)
        {
            m_oDefenseSelected.SetActive(false);
            m_oNeutralSelected.SetActive(false);
            m_oAttackSelected.SetActive(true);
        }
        else
        {
            m_oDefenseSelected.SetActive(false);
            m_oNeutralSelected.SetActive(true);
            m_oAttackSelected.SetActive(false);
        }
    }

    public void SetDefense()
    {
        if (m_oCharacter != null && m_oCharacter is Monster)
            (m_oCharacter.m_oCharaterAI as AttackerAI).SetBehave(AttackerAI.Behave.DEFEND_GROUP);
    }

    public void SetNeutral()
    {
        if (m_oCharacter != null && m_oCharacter is Monster)
            (m_oCharacter.m_oCharaterAI as AttackerAI).SetBehave(AttackerAI.Behave.DEFAULT);

    }

    public void SetAttack()
    {
        if (m_oCharacter != null && m_oCharacter is Monster)
            (m_oCharacter.m_oCharaterAI as AttackerAI).SetBehave(AttackerAI.Behave.NICE_MONSTER_ATTACKING);
    }

    public void ApplyAll()
    {
        if (m_oCharacter != null && m_oCharacter is Monster)
        {
            // Each active monster receives the shown character's current behaviour.
            foreach (Monster oMonster in Monster.m_sMonsterActiveList)
            {
                (oMonster.m_oCharaterAI as AttackerAI).SetBehave((m_oCharacter.m_oCharaterAI as AttackerAI).m_eBehave);
            }
        }
   

    }


    public override void SetCharacter(Character oCharacter)
    {
        // The old character's callback is removed before the base class swaps characters, then one
        // is added for the new character.
        RemoveCallback();
        base.SetCharacter(oCharacter);
        AddCallback();
        // m_oCharacter is used without a null check here. The controls are hidden unless the
        // character is active and controlled.
        if (!m_oCharacter.IsActiveAndControlled())
        {
            m_oRoot.SetActive(false);
        }
        else
        {
            m_oRoot.SetActive(true);
            if (m_oCharacter != null && m_oCharacter is Monster)
            {
                // The toggles are synced once on assignment; later changes arrive through the
                // callback.
                RefreshBehaveState((m_oCharacter.m_oCharaterAI as AttackerAI).m_eBehave);
            }

        }

    }

}
