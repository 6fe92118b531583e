using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

/// <summary>
/// Has to be use with ObjectOnMapFurniture!
/// </summary>
public class ObjectOnMapFuncCharacterAttractor : ObjectOnMapFunc
{
    public CharacterType m_eMainAttractedType;
    public CharacterType m_eAlternativeAttractedType;
    public float m_fHoursBeforeNextCalling;
    public bool m_bWillAttackAttractor;
    public float m_fRangeToAttract;
    public float m_fRangeToForceAttacking;
    public DrawCircle m_oRangeEffectArea;

    //VFX
    public SoundName m_oAttrectingSound;
    public float m_fFXPlayTime;
    public float m_fFXBreakTime;
    //Number of consecutive times the attracting FX will be played
    public int m_iFXPlayRepeats;

    /// <summary>
    /// Attracting starts only after the build is finished. This flag and the timer are saved, so a
    /// loaded object goes on counting.
    /// </summary>
    private bool m_bIsAttracting;
    private float m_fNextCallingTimer;
    Squeesh m_oSqueesh = null;
    /// <summary>
    /// The characters of a type none of which has appeared yet (Character lists a type from its
    /// first one).
    /// </summary>
    private static readonly List<Character> m_oNoCharacter = new List<Character>();
    public override void OnEnable()
    {
        base.OnEnable();
        ShowRangeCircle(true);
    }

    //needed to avoid getting a null squeesh when getting in the Start();
    public override void Awake()
    {
        base.Awake();
        m_oSqueesh = GetComponentInChildren<Squeesh>();
    }

    public override void OnBuildFinished()
    {
        base.OnBuildFinished();

        //The hour before the next victim call starts being counted when the furniture is build
        if (m_fNextCallingTimer <= 0)
        {
            m_fNextCallingTimer = DayNight.HourToInGameSecond(m_fHoursBeforeNextCalling);
        }
        m_bIsAttracting = true;
    }

    /// <summary>
    /// Plays the FX m_iFXPlayRepeats times. Each round is play time on, then break time off, so 3
    /// repeats of 1s play and 2s break take 9s.
    /// </summary>
    private IEnumerator PlayAttractingFX()
    {
        int iNb = m_iFXPlayRepeats;
        while (iNb > 0)
        {
            m_oSqueesh.enabled = true;
            SoundManager.m_sSoundManager.PlayGameSound(m_oAttrectingSound, transform.position);
            yield return new WaitForSeconds(m_fFXPlayTime);
            m_oSqueesh.enabled = false;
            --iNb;
            yield return new WaitForSeconds(m_fFXBreakTime);
        }
    }
    public override void OnSelected()
    {
        base.OnSelected();
        ShowRangeCircle(true);
    }

    public override void OnUnselected()
    {
        base.OnUnselected();
        ShowRangeCircle(false);
    }

    /// <summary>
    /// Shows or hides the circle on floor to show the attractor range
    /// </summary>
    /// <param name="bIsShowing"></param>
    public void ShowRangeCircle(bool bIsShowing)
    {
        // The circle's range is set from the attract range each time it is shown, so changes made
        // in the inspector show up.
        m_oRangeEffectArea.gameObject.SetActive(bIsShowing);
        m_oRangeEffectArea.transform.position = transform.position;
        m_oRangeEffectArea.m_fRange = m_fRangeToAttract;
        m_oRangeEffectArea.Refresh();       
    }

    /// <summary>
    /// Picks one random character within range, trying the main type before the alternative type.
    /// If none is found, it tries again one in-game hour later.
    /// </summary>
    private void GetCharacterOverHere()
    {
        Character oCharacterToAttract;
        List<Character> oEnemiesAttractable = new List<Character>();

        //tries main attraction type first
        foreach (var oEnemy in Character.m_oCharacterForCharacterType.GetValueOrDefault(m_eMainAttractedType, m_oNoCharacter))
        {
            float fDistanceToEnemy = Vector3.Distance(transform.position, oEnemy.transform.position);
            // Strictly less than the range, so a character right on the edge is not called.
            if (fDistanceToEnemy < m_fRangeToAttract)
            {
                oEnemiesAttractable.Add(oEnemy);
            }
        }

        //when no attracted character is found of tge primary type, the alternative attraction type is tried too
        if (oEnemiesAttractable.Count > 0)
        {
            Debug.Log("primary attracted");
            //picks a random enemy if multiple are close
            int iRandom =  Random.Range(0, oEnemiesAttractable.Count);
            oCharacterToAttract = oEnemiesAttractable[iRandom];
        }
        else 
        {
            foreach (var oEnemy in Character.m_oCharacterForCharacterType.GetValueOrDefault(m_eAlternativeAttractedType, m_oNoCharacter))
            {
                float fDistanceToEnemy = Vector3.Distance(transform.position, oEnemy.transform.position);
                if (fDistanceToEnemy < m_fRangeToAttract)
                {
                    oEnemiesAttractable.Add(oEnemy);
                }
            }

            if(oEnemiesAttractable.Count > 0)
            {
                //picks a random enemy if multiple are close
                int iRandom = Random.Range(0, oEnemiesAttractable.Count);
                oCharacterToAttract = oEnemiesAttractable[iRandom];
                Debug.Log("secondary attracted");
            }
            else
            {
                oCharacterToAttract = null;
                Debug.Log("none attracted");
            }
        }

        //the FX are played when the furniture was called, NOT when an enemy reaches it!
        StartCoroutine(PlayAttractingFX());

        if(oCharacterToAttract != null)
        {
            oCharacterToAttract.m_oCharaterAI.m_oTaskPool.StartOrder(typeof(TaskOrderGoToAndStay), new ActionInfo(oCharacterToAttract, transform.position));
        }
        else
        {
            //next try in an hour
            m_fNextCallingTimer = DayNight.HourToInGameSecond(1f);
        }
    }

    /// <summary>
    /// Provokes enemies to attack the attractor
    /// </summary>
    private void ProvokeCharactersToAttack()
    {
        foreach (var oEnemy in Character.m_oCharacterForCharacterType.GetValueOrDefault(m_eMainAttractedType, m_oNoCharacter))
        {
            float fDistanceToEnemy = Vector3.Distance(transform.position, oEnemy.transform.position);
            if (fDistanceToEnemy < m_fRangeToForceAttacking)
            {
                AttackThisAttractor(oEnemy);
            }
        }

        foreach (var oEnemy in Character.m_oCharacterForCharacterType.GetValueOrDefault(m_eAlternativeAttractedType, m_oNoCharacter))
        {
            float fDistanceToEnemy = Vector3.Distance(transform.position, oEnemy.transform.position);
            if (fDistanceToEnemy < m_fRangeToForceAttacking)
            {
                AttackThisAttractor(oEnemy);
            }
        }
    }

    /// <summary>
    /// Checks the character's behavior and forces him/her to attack the attractor if they are destroyers
    /// </summary>
    /// <param name="oAttacker"></param>
    private void AttackThisAttractor(Character oAttacker)
    {
        //tries attacking when the character is a destroyer
        AttackerAI oAttackerAI = oAttacker.GetComponent<AttackerAI>();

        //the attacker is switched to destroying furniture
        if (oAttackerAI.m_eBehave != AttackerAI.Behave.DESTROYING_FUTNITURE)
        {
            // The attacker component is assumed to be there, so each character type in these lists
            // must have an AttackerAI.
            oAttackerAI.SetBehave(AttackerAI.Behave.DESTROYING_FUTNITURE);
        }
        //the attacker won't attack an attractor that's attacked already
        if (oAttacker.m_oCharaterAI.GetDefaultPowerItem().m_oTask != oAttackerAI.m_oTaskPool.m_oCurrentOrder)
        {
            oAttacker.m_oCharaterAI.m_oTaskPool.StartOrder(oAttacker.m_oCharaterAI.GetDefaultPowerItem().m_oTask, new ActionInfo(GetComponent<ObjectOnMapFurniture>()));
        }
    }

    /// <summary>
    /// The timer counts down in real time each frame; at zero or below it calls a character and
    /// resets to the full interval.
    /// </summary>
    private void Update()
    {
        if (m_bIsAttracting == true)
        {
            //picks one (if many) enemy around and attracts it
            if (m_fNextCallingTimer > 0)
            {
                m_fNextCallingTimer -= Time.deltaTime;
            }
            else
            {
                //All enemies will not be sent! they'll have to wait a little between everyone
                m_fNextCallingTimer = DayNight.HourToInGameSecond(m_fHoursBeforeNextCalling);

                GetCharacterOverHere();
            }
            
            //attacks all nearby enemies within the attacking range
            ProvokeCharactersToAttack();
        }      
    }

    /// <summary>
    /// Saves attractor data in the JSON file
    /// </summary>
    /// <param name="oData"></param>
    public override void AddData(JObject oData)
    {
        base.AddData(oData);
        // Only the timer and the attracting flag are saved; the attract ranges come from the
        // prefab.
        oData["m_fNextCallingTimer"] = m_fNextCallingTimer;
        oData["m_bIsAttracting"] = m_bIsAttracting;
    }

    /// <summary>
    /// Loads attractor data from the JSON file
    /// </summary>
    /// <param name="oData"></param>
    public override void GetData(JObject oData)
    {
        base.GetData(oData);

        JObjectExt.GetDataVerif(oData, "m_fNextCallingTimer", ref m_fNextCallingTimer);
        JObjectExt.GetDataVerif(oData, "m_bIsAttracting", ref m_bIsAttracting);

        // Loaded objects start with the circle hidden, even though OnEnable showed it.
        ShowRangeCircle(false);
    }
}
