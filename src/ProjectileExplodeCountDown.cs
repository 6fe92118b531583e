/*
 * Makes a projectile wait out a countdown after its flight ends and then explode, optionally
 * blinking for the time left. Throw arms the timer, EndFly starts the blink and the Exploding
 * coroutine, and the time left is saved and restored under one JSON key.
 */
using UnityEngine;
using System.Collections;
using Newtonsoft.Json.Linq;

public class ProjectileExplodeCountDown : ProjectileExplode 
{ 
    public AnimateBlinkExplode m_oAnimateBlinkExplode;
    protected float m_fCountDownLeft;
    public float m_fDurationBeforeExplode = 3f;
    
    public override void OnEnable()
    {
        base.OnEnable();
        // Clearing here means that if EndFly runs without a Throw, Exploding skips its loop and
        // explodes at once.
        m_fCountDownLeft = 0f;
    }

    public override void Throw(GameObject oSender, Vector3 vStartPosition, Vector3 vDirection, float fMaxDistance, float fSpeed, EffectOn oEffectOn, bool bFriendlyFire)
    {
        base.Throw(oSender, vStartPosition, vDirection, fMaxDistance, fSpeed, oEffectOn, bFriendlyFire);
        // The full delay is set here, but it only starts to drop once EndFly launches Exploding,
        // so time spent flying does not count.
        m_fCountDownLeft = m_fDurationBeforeExplode;
    }

    public override void EndFly()
    {
        if(m_oAnimateBlinkExplode != null && m_fCountDownLeft > 0)
        {
            // The blink lasts exactly the time left, so a countdown restored with 1.2 seconds left
            // blinks for 1.2 seconds.
            m_oAnimateBlinkExplode.m_fBlinkTotalDuration = m_fCountDownLeft;
            m_oAnimateBlinkExplode.AppearAnim();
        }
        StartCoroutine(Exploding());
    }

    IEnumerator Exploding()
    {
        while (m_fCountDownLeft > 0f)
        {
            // The timer goes down by one frame's time each frame, so 3 seconds at 60 fps takes
            // about 180 frames.
            m_fCountDownLeft -= Time.deltaTime;
            yield return null;
        }

        Explode();
    }

    public override void AddData(Newtonsoft.Json.Linq.JObject oData)
    {
        base.AddData(oData);
        oData["FlyDurationLeft"] = JToken.FromObject(m_fCountDownLeft);
    }
    public override void GetData(Newtonsoft.Json.Linq.JObject oData)
    {
        base.GetData(oData);
        // Reads back the key that AddData writes.
        oData.GetDataVerif<float>("FlyDurationLeft", ref m_fCountDownLeft);
    }
}
