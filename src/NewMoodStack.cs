/*
 * A mood that turns on with a fixed influence when its event fires and stacks on later events.
 * Each extra stack adds the event influence times a multiplier, up to m_iMaxStack. A positive
 * duration sets a countdown in in-game seconds, and every event refreshes it; when it runs out,
 * the mood stops. A negative duration never times out. Stack count, time left and influence are
 * saved with the active flag.
 */
using Newtonsoft.Json.Linq;

public class NewMoodStack : NewMood
{
    public int m_iMaxStack;

    /// <summary>
    /// Scales every stack after the first; the first activation uses the plain event influence.
    /// </summary>
    public float m_fStackMultiplier = 1;

    public float m_fEventMoodInfluence;

    public float m_fDurationInDay;

    public LocalizeEnum m_otitle;

    /// <summary>
    /// Counts extra stacks beyond the first and is 0 right after activation.
    /// </summary>
    private int m_iCurrentStack ;

    private float m_fDurationLeft ;

    private float m_fCurrentMoodInfluence;

    public NewMoodStack()
    {
    }

    public override float GetMoodInfluence()
    {
        return m_fCurrentMoodInfluence;
    }

    public override void EventStart()
    {
        // A zero duration is rejected; a negative one means the mood lasts until stopped.
        Error.Assert(m_fDurationInDay != 0);
        if (m_bActive)
        {
            // With influence 5, multiplier 0.5 and max stack 2, the first event gives 5, the
            // second 7.5, the third 10 and a fourth stays at 10.
            if (m_iCurrentStack < m_iMaxStack)
            {
                m_iCurrentStack++;
                m_fCurrentMoodInfluence += m_fEventMoodInfluence * m_fStackMultiplier;
            }
            // The timer is refreshed to the full duration even when the stack is already full.
            if (m_fDurationInDay > 0)
            {
                m_fDurationLeft = DayNight.DayToInGameSecond(m_fDurationInDay);
            }
        }
        else
        {
            m_bActive = true;
            m_iCurrentStack = 0;
            m_fCurrentMoodInfluence = m_fEventMoodInfluence;
            if (m_fDurationInDay > 0)
            {
                m_fDurationLeft = DayNight.DayToInGameSecond(m_fDurationInDay);
            }
        }
    }

    public override void Stop()
    {
        // The stack count is left as is; the next EventStart while inactive resets it to 0.
        m_bActive = false;
        m_fCurrentMoodInfluence = 0;
    }

    public override void UpdateMood(float fDeltatime, Character oCharacter)
    {
        if (m_fDurationInDay > 0)
        {
            // The timer holds in-game seconds from DayToInGameSecond, so raw deltatime is
            // subtracted.
            m_fDurationLeft -= fDeltatime;
            if (m_fDurationLeft < 0)
            {
                Stop();
            }
        }
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);
        oData.GetDataVerif<int>("m_iCurrentStack", ref m_iCurrentStack);
        oData.GetDataVerif<float>("m_fDurationLeft", ref m_fDurationLeft);
        oData.GetDataVerif<float>("m_fCurrentMoodInfluence", ref m_fCurrentMoodInfluence);
    }

    public override void AddData(JObject oData)
    {
        base.AddData(oData);
        oData["m_iCurrentStack"] = JToken.FromObject(m_iCurrentStack);
        oData["m_fDurationLeft"] = JToken.FromObject(m_fDurationLeft);
        oData["m_fCurrentMoodInfluence"] = JToken.FromObject(m_fCurrentMoodInfluence);
    }

    public override string GetCurrentTitle()
    {
        // Without a localized title, the start event's enum name is shown.
        if (m_otitle == LocalizeEnum.NO_TEXT)
        {
            return m_oMoodEventStart.ToString();
        }
        return ScriptLocalization.GeTerm(m_otitle);
    }
}
