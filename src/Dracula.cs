/*
 * A Monster variant with a serialized hypnosis duration, bat and hypnotised-head objects, a
 * prepared hit-taken modifier, and order handlers that hide or unhide it.
 */
using UnityEngine;

public class Dracula : Monster
{
    public DraculaCarac m_oDraculaCarac;
    [System.Serializable]
    public class DraculaCarac
    {
        public float m_fHypnoDuration = 200f;
    }
    public GameObject m_oBat;

    public GameObject m_oHypnotyseHead;

    private CharacterModifierHitTakenFactor oCharacterModifierIncreaseWeakness;

    public override void Awake()
    {
        base.Awake();

        // Built once per instance, with an added hit-taken factor of 2.
        oCharacterModifierIncreaseWeakness = new CharacterModifierHitTakenFactor();
        oCharacterModifierIncreaseWeakness.m_fAddedHitTakenModifier = 2;
    }

    public override void OnEnable()
    {
        base.OnEnable();
    }

    public void OrderHide(ActionInfo oActionInfo)
    {
        Hide();
    }

    public void OrderUnHide(ActionInfo oActionInfo)
    {
        UnHide();
    }

}
