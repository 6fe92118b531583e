/*
 * A decaying mood that jumps to its maximum influence when IsHappen is true and otherwise leaves
 * the update to the base class. With m_bGetUseToIt set, only the first occurrence causes the jump.
 * m_bHappen records that first occurrence and is saved.
 */
using Newtonsoft.Json.Linq;

public abstract class MoodSomethingHappen : MooDecrease
{
    private bool m_bHappen;
    public bool m_bGetUseToIt;

    public MoodSomethingHappen(float fDecreaseSpeedPerSecond)
        : base(fDecreaseSpeedPerSecond)
    {
    }

    public override void UpdateMood(float fDeltatime, Character oCharacter)
    {
        // Once m_bHappen is set and the character is used to it, later occurrences fall through to
        // the base update.
        if (IsHappen() && (!m_bHappen || !m_bGetUseToIt))
        {
            m_fCurrentMoodInfluence = m_fMoodInfluenceMax;
            m_bHappen = true;
        }
        else
        {
            base.UpdateMood(fDeltatime, oCharacter);
        }
    }

    public abstract bool IsHappen();

    public override void AddData(JObject oData)
    {
        base.AddData(oData);
        oData["Happen"] = m_bHappen;
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);
        oData.GetDataVerif<bool>("Happen", ref m_bHappen);
    }

    public override string GetMoodUnit()
    {
        return ScriptLocalization.GUI_LOYALTY;
    }
}
