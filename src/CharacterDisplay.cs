/*
 * Controls how a character looks on the map and which interface widgets follow it: body and head
 * sprites with alternate skins, the selection circle, the above-head marker, the action drawing,
 * life and other gauges, the mission timer, weapon placement and animation, and the stone, cocoon,
 * sleep and mood looks. Widgets are requested from the shared CharacterGUI singleton on enable or
 * on demand and cached in fields. When CharacterGUI exists, OnDisable hands them back and nulls
 * the fields, so the next enable creates fresh ones. Skin state is held in the alternate index and
 * the two default sprite ids: PickRandomSkinIndex or GetData fill them, and UpdateBodyHeadSprite
 * applies them. AddData and GetData save and restore that state, plus the head and body colours,
 * as JSON.
 */
using UnityEngine;
using AdvancedInspector;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using System;

public class CharacterDisplay : MonoBehaviour, ISaveLoad
{
    /// <summary>
    /// Set in Awake from the same GameObject; most methods read the AI, vitals and sprite colour
    /// through it.
    /// </summary>
    [HideInInspector]
    public Character m_oCharacter;
    [HideInInspector]
    public GaugeLife m_oGaugeLife;
    /// <summary>
    /// Every gauge added through AddGaugeGUI is kept here so that RemoveAllGauge can hand each one
    /// back to CharacterGUI.
    /// </summary>
    [HideInInspector]
    public List<GaugeCharacter> m_oGaugeCharacterList = new List<GaugeCharacter>();
    /// <summary>
    /// Invoked after each change to m_oStatusString, when it is set.
    /// </summary>
    public ToolExt.SimpleCallBack m_oOnChangeStatusText;
    /// <summary>
    /// Plain concatenation of status fragments; AddStatusText and RemoveStatusText edit it by
    /// substring.
    /// </summary>
    [HideInInspector]
    public string m_oStatusString = string.Empty;
    /// <summary>
    /// Parent list that new gauges are placed into; InitAllGauge positions it 20 units above the
    /// head.
    /// </summary>
    public GUISmoothList m_oGUISmoothGaugeList;

    #region GUI
    private CircleGUI m_oCircleGUI;
    private GameObject m_oFightState;
    private AboveHeadUI m_oAboveHead;
    public DrawAction m_oDrawAction;
    /// <summary>
    /// Looping red blink shown while an uncontrolled character has an attack target; it is null
    /// when no blink is running.
    /// </summary>
    private SimpleTween<float> m_oUncontrolledAttacking;
    #endregion

    #region Display

    public bool m_bMale = true;

    public GameObject m_oRoot;
    public tk2dSprite m_oBody;
    public tk2dSprite m_oHead;
    public GameObject m_oHat;
    public GameObject m_oTool;
    public GameObject m_oShadow;
    public ObjectOnMapFuncEquipementWeapon m_oWeapon;
    public ObjectOnMapFuncEquipementWearable m_oNecklaceWearable;
    public ObjectOnMapFuncEquipementWearable m_oFaceWearable;
    public ObjectOnMapFuncEquipementWearable m_oBodyWearable;
    public TimeCountDown m_oTimeGUI;

    /// <summary>
    /// Skin table. The chosen entry's position is stored in m_iAlternateBodyHeadIndex, where -1
    /// means the sprites already set on the prefab are kept.
    /// </summary>
    public Head_Body[] m_oAlternateBody_Head;
    public bool m_bRandomizeAlternateHead;
    [HideInInspector]
    public int m_iAlternateBodyHeadIndex = -1;
    /// <summary>
    /// Sprite ids that RestoreBodySprite, ReleaseCocoon and UpdateBodyHeadSprite put back; they are
    /// also written by AddData.
    /// </summary>
    [HideInInspector]
    public int m_iDefaultSpriteIndexBody;
    [HideInInspector]
    public int m_iDefaultSpriteIndexHead;

    #endregion

    /// <summary>
    /// One skin entry: body and head sprite ids plus size and gender flags. A non-negative
    /// m_iKickstarterIndex marks an entry whose head is never randomized.
    /// </summary>
    [System.Serializable]
    public class Head_Body
    {
        public int m_iBodySpriteID;
        public int m_iHeadSpriteID;
        public bool m_bXXL;
        public bool m_bMale;
        public int m_iKickstarterIndex = -1;
    }

    [HideInInspector]
    private const int I_COCOON_BODY_SPRITE_ID = 116;

    private const float F_HIT_LENGTH = 5f;

    public bool m_bXXL;

    /// <summary>
    /// Local z given to the weapon display when it is in front of or behind the body.
    /// </summary>
    private float F_FRONT_WEAPON = -0.5f;
    private float F_BACK_WEAPON = 0.5f;

    public Balance m_oHeadBalance;
    private SimpleTween<float> m_oWeaponAnimDelay;
    private SimpleTween<float> m_oWeaponAnimPower;
    private SimpleTween<float> m_oWeaponAnimCoolDown;
    /// <summary>
    /// Normalized direction to the current attack target; UpdateAttackAnim offsets the weapon along
    /// it from m_vWeaponDefaultPosition.
    /// </summary>
    private Vector3 m_vWeaponDirection;
    private Vector3 m_vWeaponDefaultPosition;

    /// <summary>
    /// Sprite colours captured in Awake; here they are only saved and loaded, never applied.
    /// </summary>
    private Color m_oColorHead;
    private Color m_oColorBody;

    public bool m_bInStone;
    /// <summary>
    /// Cached by SetInStone so that ReleaseInStone re-enables the same component.
    /// </summary>
    private CharacterBalancing m_oCharacterBalancing;
    private Squeesh m_oSqueesh;
    private GameObject m_oFXSleep;
    /// <summary>
    /// Cycling index for the inspector debug button, kept apart from the saved skin index.
    /// </summary>
    public int m_iTempAlternateIndex = -1;
    private GameObject m_oVirgin;

    /// <summary>
    /// Resets the skin index so every new instance is dealt a skin, and records the starting sprite
    /// colours before anything tints them.
    /// </summary>
    public void Awake()
    {
        m_iAlternateBodyHeadIndex = -1;
        m_oCharacter = GetComponent<Character>();
        m_oColorHead = m_oHead.color;
        m_oColorBody = m_oBody.color;
    }

    public void OnEnable()
    {
        // Fetched here rather than in Awake; most methods that use it check it for null first.
        m_oSqueesh = m_oBody.GetComponent<Squeesh>();

        // Each Update call creates its widget only when none is cached, so repeated enables do not
        // duplicate widgets.
        UpdateCircleGUI();
        UpdateAboveGUI();
        UpdateLifeGaugeGUI();
        UpdateDrawAction();

        // Restores the base tint, so a blink, highlight or mood colour left from before disabling
        // does not persist.
        m_oCharacter.m_oSpriteColor.SetMultColor(m_oCharacter.m_oSpriteColor.m_oColorMultBase);
        m_oCharacter.m_oSpriteColor.SetAddColor(m_oCharacter.m_oSpriteColor.m_oColorAddBase);
    }

    /// <summary>
    /// Each widget is returned to CharacterGUI and its field nulled; the null makes the next
    /// OnEnable request a new one. If the singleton is gone, the fields stay set.
    /// </summary>
    public virtual void OnDisable()
    {
        if (CharacterGUI.m_sCharacterGUI != null && m_oCircleGUI != null)
        {
            CharacterGUI.m_sCharacterGUI.RemoveCircle(m_oCircleGUI);
            m_oCircleGUI = null;
        }

        if (CharacterGUI.m_sCharacterGUI != null && m_oFightState != null)
        {
            CharacterGUI.m_sCharacterGUI.RemoveFightState(m_oFightState);
            m_oFightState = null;
        }

        if (CharacterGUI.m_sCharacterGUI != null && m_oAboveHead != null)
        {
            CharacterGUI.m_sCharacterGUI.RemoveAboveHead(m_oAboveHead);
            m_oAboveHead = null;
        }

        if (CharacterGUI.m_sCharacterGUI != null && m_oGaugeLife != null)
        {
            CharacterGUI.m_sCharacterGUI.RemoveHeadFeedBack(m_oGaugeLife);
            m_oGaugeLife = null;
        }

        if (CharacterGUI.m_sCharacterGUI != null && m_oDrawAction != null)
        {
            CharacterGUI.m_sCharacterGUI.RemoveAction(m_oDrawAction);
            m_oDrawAction = null;
        }

        if (CharacterGUI.m_sCharacterGUI != null && m_oTimeGUI != null)
        {
            CharacterGUI.m_sCharacterGUI.RemoveMissionTime(m_oTimeGUI.gameObject);
            m_oTimeGUI = null;
        }

        RemoveUIVirgin();

        if (m_oFXSleep != null)
        {
            m_oFXSleep.SetActive(false);
            m_oFXSleep = null;
        }

        // The weapon is detached on disable, so a re-enabled character starts without one.
        if (m_oWeapon != null)
        {
            RemoveWeapon();
        }
    }

    /// <summary>
    /// Skins are dealt in turn per character type, not at random. A counter shared through
    /// CharacterDisplayManager advances once per pick. For example, with three skins the first
    /// character of a type gets 0 and stores 0, the next gets 1, then 2, then 3 % 3 = 0. An index
    /// that is already set, such as a loaded one, is kept; ResetSkin forces a new pick.
    /// </summary>
    public void PickRandomSkinIndex()
    {
        if (m_iAlternateBodyHeadIndex == -1)
        {
            if (m_oAlternateBody_Head == null || m_oAlternateBody_Head.Length == 0)
            {
                m_iAlternateBodyHeadIndex = -1;
            }
            else if (CharacterDisplayManager.m_sInstance.m_oCharacterBodyHeadIndex.ContainsKey(m_oCharacter.m_eCharacterType))
            {
                // The pre-increment updates the stored counter before the modulo, so the counter
                // keeps growing and only the result wraps.
                m_iAlternateBodyHeadIndex = (++CharacterDisplayManager.m_sInstance.m_oCharacterBodyHeadIndex[m_oCharacter.m_eCharacterType]) % m_oAlternateBody_Head.Length;
            }
            else
            {
                //Firstone
                m_iAlternateBodyHeadIndex = 0;
                CharacterDisplayManager.m_sInstance.m_oCharacterBodyHeadIndex.Add(m_oCharacter.m_eCharacterType, 0);
            }
        }

        // With -1, the current sprite ids are read back as the defaults, so applying them leaves
        // the sprites unchanged.
        SetSkinFromIndex(m_iAlternateBodyHeadIndex);

        UpdateBodyHeadSprite();
    }

    public void ResetSkin()
    {
        m_iAlternateBodyHeadIndex = -1;
    }

    /// <summary>
    /// Fills only the gender, the size flag and the default sprite ids; the sprites change when
    /// UpdateBodyHeadSprite runs. A negative index takes the ids currently on the sprites.
    /// </summary>
    private void SetSkinFromIndex(int iIndex)
    {
        if (iIndex >= 0)
        {
            m_bXXL = m_oAlternateBody_Head[iIndex].m_bXXL;
            m_bMale = m_oAlternateBody_Head[iIndex].m_bMale;

            if (m_oBody != null)
            {
                m_iDefaultSpriteIndexBody = m_oAlternateBody_Head[iIndex].m_iBodySpriteID;
            }

            if (m_oHead != null)
            {
                if( m_bRandomizeAlternateHead && m_oAlternateBody_Head[iIndex].m_iKickstarterIndex < 0 )
                {
                    bool bMale = m_oAlternateBody_Head[iIndex].m_bMale;
                    // Picks a random head of the same gender: it starts at a random entry and
                    // steps forward with wraparound until the gender matches. The loop ends
                    // because entry iIndex itself matches. For example, with genders [M,F,F,M], a
                    // male body and a random start of 1, it checks 1 (F), 2 (F) and 3 (M), so
                    // entry 3's head is used.
                    int iRandomIndex = UnityEngine.Random.Range(0, m_oAlternateBody_Head.Length);
                    while (bMale != m_oAlternateBody_Head[iRandomIndex].m_bMale)
                    {
                        iRandomIndex = (iRandomIndex + 1) % m_oAlternateBody_Head.Length;
                    }

                    m_iDefaultSpriteIndexHead = m_oAlternateBody_Head[iRandomIndex].m_iHeadSpriteID;
                }
                else
                {
                    m_iDefaultSpriteIndexHead = m_oAlternateBody_Head[iIndex].m_iHeadSpriteID;
                }
            }
        }
        else
        {
            if (m_oBody != null)
            {
                m_iDefaultSpriteIndexBody = m_oBody.spriteId;
            }

            if (m_oHead != null)
            {
                m_iDefaultSpriteIndexHead = m_oHead.spriteId;
            }
        }
    }
    /// <summary>
    /// The -1 test comes first, so the array is never indexed with -1.
    /// </summary>
    public bool IsKickstaterSkin()
    {
        return (m_iAlternateBodyHeadIndex != -1 &&
            m_oAlternateBody_Head[m_iAlternateBodyHeadIndex].m_iKickstarterIndex >= 0);
    }

    public int GetKickstarterIndex()
    {
        if( IsKickstaterSkin() )
        {
            return m_oAlternateBody_Head[m_iAlternateBodyHeadIndex].m_iKickstarterIndex;
        }
        return -1;
    }

    /// <summary>
    /// Puts the gauge list 20 units above the head in world space, then zeroes its local z.
    /// </summary>
    public void InitAllGauge()
    {
        if (m_oCharacter.m_eCharacterFamily == CharacterFamily.MONSTER)
        {
        }

        m_oGUISmoothGaugeList.transform.position = m_oHead.transform.position + new Vector3(0, 20.0f);
        m_oGUISmoothGaugeList.transform.localPosition = new Vector3(m_oGUISmoothGaugeList.transform.localPosition.x, m_oGUISmoothGaugeList.transform.localPosition.y, 0f);
    }

    /// <summary>
    /// Also drops the life gauge reference, so the next UpdateLifeGaugeGUI requests a new one.
    /// </summary>
    public void RemoveAllGauge()
    {
        if (CharacterGUI.m_sCharacterGUI != null)
        {
            for (int i = 0; i < m_oGaugeCharacterList.Count; i++)
            {
                CharacterGUI.m_sCharacterGUI.RemoveHeadFeedBack(m_oGaugeCharacterList[i]);
            }
        }

        m_oGaugeCharacterList.Clear();

        m_oGaugeLife = null;
    }

    /// <summary>
    /// Selection always shows the life gauge, after UpdateLifeGaugeGUI refreshes its colour.
    /// </summary>
    public virtual void OnSelected()
    {
        if (m_oCircleGUI != null)
        {
            m_oCircleGUI.OnSelect();
        }

        if (m_oAboveHead != null)
        {
            m_oAboveHead.OnSelect();
        }

        if (m_oGaugeLife != null)
        {
            UpdateLifeGaugeGUI();
            m_oGaugeLife.gameObject.SetActive(true);
        }
    }

    public virtual void OnUnselected()
    {
        if (m_oCircleGUI != null)
        {
            m_oCircleGUI.OnUnSelect();
        }

        if (m_oAboveHead != null)
        {
            m_oAboveHead.OnUnSelect();
        }

        // Once unselected, the bar stays visible only for an uncontrolled character with an attack
        // target, the same rule OnChangeTarget applies.
        if (m_oGaugeLife != null)
        {
            m_oGaugeLife.gameObject.SetActive(!m_oCharacter.m_oCharaterAI.IsControlled() && m_oCharacter.m_oCharaterAI.HasAttackTarget());
        }
    }

    public void OnControllChanged()
    {
        UpdateCircleGUI();
        UpdateLifeGaugeGUI();
    }

    /// <summary>
    /// The colour depends on the family and on whether the player controls the character, so
    /// OnControllChanged calls this again.
    /// </summary>
    public void UpdateCircleGUI()
    {
        if (m_oCircleGUI == null && CharacterGUI.m_sCharacterGUI != null)
        {
            m_oCircleGUI = CharacterGUI.m_sCharacterGUI.SetCircle(m_oCharacter);
        }

        m_oCircleGUI.SetColor(Character.GetColorType(m_oCharacter.m_eCharacterFamily, m_oCharacter.m_oCharaterAI.IsControlled()));
    }

    /// <summary>
    /// Every refresh hides the gauge; OnSelected and OnChangeTarget switch it back on. Its colour
    /// matches the circle, at 0.7 alpha.
    /// </summary>
    public void UpdateLifeGaugeGUI()
    {
        if (m_oGaugeLife == null && CharacterGUI.m_sCharacterGUI != null)
        {
            m_oGaugeLife = CharacterGUI.m_sCharacterGUI.SetHeadFeedBack(m_oCharacter,
                CharacterGUI.CharacterGUIType.LIFE_BAR_IMPROVED,m_oGUISmoothGaugeList) as GaugeLife;
        }

        m_oGaugeLife.gameObject.SetActive(false);
        Color oColor = Character.GetColorType(m_oCharacter.m_eCharacterFamily, m_oCharacter.m_oCharaterAI.IsControlled());
        oColor.a = 0.7f;
        m_oGaugeLife.SetColor(oColor);
    }

    public void UpdateAboveGUI()
    {
        if (m_oAboveHead == null && CharacterGUI.m_sCharacterGUI != null && CharacterGUI.m_sCharacterGUI != null)
        {
            m_oAboveHead = CharacterGUI.m_sCharacterGUI.SetAboveHead(m_oCharacter);
        }
    }

    public void UpdateDrawAction()
    {
        if(m_oDrawAction == null && CharacterGUI.m_sCharacterGUI != null && CharacterGUI.m_sCharacterGUI != null)
        {
            m_oDrawAction = CharacterGUI.m_sCharacterGUI.SetAction(m_oCharacter);
        }
    }

    public void AddMissionTime()
    {
        if(m_oTimeGUI == null && CharacterGUI.m_sCharacterGUI != null)
        {
            m_oTimeGUI = CharacterGUI.m_sCharacterGUI.SetMissionTime(m_oCharacter).GetComponent<TimeCountDown>();
        }
    }

    public void RemoveMissionTime()
    {
        if (m_oTimeGUI != null && CharacterGUI.m_sCharacterGUI != null)
        {
            CharacterGUI.m_sCharacterGUI.RemoveMissionTime(m_oTimeGUI.gameObject);
            m_oTimeGUI = null;
        }
    }

    public void AddUIVirgin()
    {
        if (m_oVirgin == null && CharacterGUI.m_sCharacterGUI != null)
        {
            m_oVirgin = CharacterGUI.m_sCharacterGUI.SetVirginHead(m_oCharacter);
        }
    }

    public void RemoveUIVirgin()
    {
        if (m_oVirgin != null && CharacterGUI.m_sCharacterGUI != null)
        {
            CharacterGUI.m_sCharacterGUI.RemoveVirginHead(m_oVirgin);
            m_oVirgin = null;
        }
    }

    /// <summary>
    /// For an uncontrolled character with a target, it starts the blink once (0 to 1 over one
    /// second, ping-pong, loop count -1) and shows the life bar. Otherwise it stops the blink,
    /// restores the default multiply colour and leaves the bar visible only while selected.
    /// </summary>
    public void OnChangeTarget()
    {
        if(!m_oCharacter.m_oCharaterAI.IsControlled() && m_oCharacter.m_oCharaterAI.HasAttackTarget())
        {
            if(m_oUncontrolledAttacking == null)
            {
                m_oUncontrolledAttacking = new SimpleTween<float>(this, UpdateBlink, SimpleTweenType.EASE_IN_CUBIC, 0.0f, 1.0f, 1.0f);
                m_oUncontrolledAttacking.SetLoop(LoopType.PING_PONG, -1);
                m_oUncontrolledAttacking.StartTween();
            }

            if (m_oGaugeLife != null)
            {
                m_oGaugeLife.gameObject.SetActive(true);
            }
        }
        else
        {
            if (m_oUncontrolledAttacking != null)
            {
                m_oUncontrolledAttacking.StopTween();
                m_oUncontrolledAttacking = null;
                m_oCharacter.m_oSpriteColor.SetMultColor(GameSpriteColor.C_COLOR_MULT_DEFAULT);
            }

            if (m_oGaugeLife != null)
            {
                m_oGaugeLife.gameObject.SetActive(m_oCharacter.m_bSelected);
            }
        }
    }

    /// <summary>
    /// These four methods forward to the selection circle, which must already exist; OnEnable
    /// creates it.
    /// </summary>
    public void SetAttackMode(bool bAttackMode, bool bInControlled)
    {
        m_oCircleGUI.SetAttackMode(bAttackMode, bInControlled);
    }
    public void SetProgression(float fValue)
    {
        m_oCircleGUI.SetProgression(fValue);
    }

    public void ShowProgression()
    {
        m_oCircleGUI.ShowProgression();
    }
    public void HideProgression()
    {
        m_oCircleGUI.HideProgression();
    }

    /// <summary>
    /// A factor of 0 gives the default multiply colour, 1 gives pure red and 0.5 gives halfway
    /// between.
    /// </summary>
    private void UpdateBlink(float fFactorblink)
    {
        m_oCharacter.m_oSpriteColor.SetMultColor(Color.Lerp(GameSpriteColor.C_COLOR_MULT_DEFAULT, Color.red, fFactorblink));
    }

    /// <summary>
    /// The caller's field is passed by ref. An existing gauge is only rebound to this character;
    /// otherwise a gauge of the requested type is created and written back. The Contains check
    /// keeps the list free of duplicates when the same gauge is added again.
    /// </summary>
    public void AddGaugeGUI<T> (ref T oGaugeCharacter, CharacterGUI.CharacterGUIType eCharacterGUI) where T : GaugeCharacter
    {
        if (oGaugeCharacter != null)
        {
            oGaugeCharacter.SetCharacter(m_oCharacter);
        }
        else if (CharacterGUI.m_sCharacterGUI != null)
        {
            oGaugeCharacter = CharacterGUI.m_sCharacterGUI.SetHeadFeedBack(m_oCharacter, eCharacterGUI, m_oGUISmoothGaugeList) as T;
        }

        if (oGaugeCharacter != null && !m_oGaugeCharacterList.Contains(oGaugeCharacter))
        {
            m_oGaugeCharacterList.Add(oGaugeCharacter);
        }

    }

    public void RestoreBodySprite()
    {
        m_oBody.SetSprite(m_iDefaultSpriteIndexBody);
    }

    public void RestoreHeadSprite()
    {
        m_oHead.SetSprite(m_iDefaultSpriteIndexHead);
    }

    /// <summary>
    /// The cocoon only swaps the body sprite; ReleaseCocoon puts the stored default id back.
    /// </summary>
    public void SetCocoon()
    {
        if (m_oBody != null)
        {
            m_oBody.SetSprite(I_COCOON_BODY_SPRITE_ID);
        }
    }

    public void ReleaseCocoon()
    {
        if (m_oBody != null)
        {
            m_oBody.SetSprite(m_iDefaultSpriteIndexBody);
        }
    }

    /// <summary>
    /// Freezes the look: stone colouring goes on, and the body balance, the squash and the weapon's
    /// idle rotation go off. The head balance is disabled outside the body check, so m_oHeadBalance
    /// must be assigned.
    /// </summary>
    public void SetInStone()
    {
        m_bInStone = true;
        GetComponent<GameSpriteColor>().SetStoneLook(m_bInStone);

        if (m_oBody != null)
        {
            m_oCharacterBalancing = m_oBody.GetComponent<CharacterBalancing>();
            m_oCharacterBalancing.enabled = false;

            m_oSqueesh.enabled = false;

            if (m_oWeapon != null)
            {
                StopWeaponAnim();
            }
        }

        m_oHeadBalance.enabled = false;
    }

    /// <summary>
    /// Guarded by m_bInStone, so a second call does nothing. The weapon's idle rotation restarts
    /// through its appear animation.
    /// </summary>
    public void ReleaseInStone()
    {
        if (m_bInStone)
        {
            GetComponent<GameSpriteColor>().SetStoneLook(false);

            if (m_oBody != null)
            {
                if (m_oCharacterBalancing != null)
                {
                    m_oCharacterBalancing.enabled = true;
                }

                if (m_oSqueesh != null)
                {
                    m_oSqueesh.enabled = true;
                }

                if (m_oWeapon != null)
                {
                    AnimateRotateBalance oRotateAnim = m_oWeapon.GetComponentInChildren<AnimateRotateBalance>();
                    if (oRotateAnim != null)
                    {
                        oRotateAnim.enabled = true;
                        oRotateAnim.AppearAnim();
                    }
                }
            }

            m_oHeadBalance.enabled = true;
            m_bInStone = false;
        }
    }

    public void Highlight()
    {
        GetComponent<GameSpriteColor>().SetAddColor(Color.grey);
    }

    public void StopHighlight()
    {
        GetComponent<GameSpriteColor>().SetAddColor(GameSpriteColor.C_COLOR_ADD_DEFAULT);
    }

    /// <summary>
    /// Applies the two default ids to the sprites; every skin change ends here.
    /// </summary>
    public void UpdateBodyHeadSprite()
    {
        if (m_oBody != null)
        {
            m_oBody.SetSprite(m_iDefaultSpriteIndexBody);
        }

        if (m_oHead != null)
        {
            m_oHead.SetSprite(m_iDefaultSpriteIndexHead);
        }
    }

    //Anim
    public void SetAnimOnHit(Vector3 vHitSourcePos)
    {
        SetAnimOnHit(vHitSourcePos, Color.red);
    }

    /// <summary>
    /// The head reacts relative to where the hit came from. The 0.3-second colour flash runs only
    /// while the character is active in the hierarchy.
    /// </summary>
    public void SetAnimOnHit(Vector3 vHitSourcePos, Color oColor)
    {
        m_oHeadBalance.SetAnimHit(vHitSourcePos, m_oCharacter.transform.position);

        GameSpriteColor oGameColor = m_oCharacter.GetComponent<GameSpriteColor>();
        if( oGameColor != null && m_oCharacter.gameObject.activeInHierarchy )
        {
            oGameColor.ColorAnimHit(oColor, 0.3f);
        }
    }

    /// <summary>
    /// With a weapon, it aims the weapon at the target and two tweens move it along that aim. The
    /// first runs over fDelay from -2.5 (pulled back) to 5 (thrust). The second starts after
    /// fDelay, eases from 5 back to 0 over fCoolDown, then calls ResetWeaponPos. If either time is
    /// zero or less, only the aim is set. Without a weapon, the head's attack animation plays after
    /// fDelay.
    /// </summary>
    public void StartAttackingAnim(Vector3 vTarget, float fDelay, float fCoolDown)
    {
        if( m_oWeapon != null)
        {
            SetWeaponAngle(vTarget - this.transform.position);

            //anim weapon
            if (fDelay > 0 && fCoolDown > 0)
            {
                m_oWeaponAnimDelay = new SimpleTween<float>(this, UpdateAttackAnim, SimpleTweenType.EASE_IN_CUBIC, -2.5f, 5.0f, fDelay);
                m_oWeaponAnimDelay.StartTween();

                m_oWeaponAnimCoolDown = new SimpleTween<float>(this, UpdateAttackAnim, SimpleTweenType.EASE_OUT_CUBIC, 5.0f, 0.0f, fCoolDown);
                m_oWeaponAnimCoolDown.SetDelay(fDelay);
                m_oWeaponAnimCoolDown.StartTween();
                m_oWeaponAnimCoolDown.m_EndFunction += ResetWeaponPos;
            }
        }
        else
        {
            StartCoroutine(StartAnimAttackDelay(vTarget, fDelay));
        }
    }

    IEnumerator StartAnimAttackDelay(Vector3 vTarget, float fDelay)
    {
        yield return new WaitForSeconds(fDelay);
        m_oHeadBalance.SetAnimAttack(vTarget, m_oCharacter.transform.position);
    }

    
    /// <summary>
    /// LookRotation with Z as forward and the direction as up turns the display in the screen
    /// plane, so its up axis points along the direction.
    /// </summary>
    private void SetWeaponAngle(Vector3 vDirection)
    {
        m_vWeaponDirection = vDirection;
        m_vWeaponDirection.Normalize();
        m_oWeapon.m_oEquipementDisplay.transform.rotation = Quaternion.LookRotation(Vector3.forward, m_vWeaponDirection);        
    }

    private void UpdateAttackAnim(float fValue)
    {
        m_oWeapon.m_oEquipementDisplay.transform.localPosition = m_vWeaponDefaultPosition + m_vWeaponDirection * fValue;
    }

    /// <summary>
    /// Puts the weapon back in its rest pose and stops each attack tween that exists;
    /// ResetWeaponPos itself does nothing without a weapon.
    /// </summary>
    public void StopAttackAnim()
    {
        ResetWeaponPos();

        if (m_oWeaponAnimDelay != null)
        {
            m_oWeaponAnimDelay.StopTween();
        }

        if (m_oWeaponAnimPower != null)
        {
            m_oWeaponAnimPower.StopTween();
        }

        if (m_oWeaponAnimCoolDown != null)
        {
            m_oWeaponAnimCoolDown.StopTween();
        }
    }

    //FXS
    public void TaskBonusImproveFXTask()
    {
        if (FXSystem.m_sFXSystem != null )
        {
            FXSystem.m_sFXSystem.StartFX((int)FXSystem.FX_TYPE.BONUS_IMPROVE_FX_TASK, m_oRoot);
        }
    }

    public void BonusImproveFXFight()
    {
        if (FXSystem.m_sFXSystem != null)
        {
            FXSystem.m_sFXSystem.StartFX((int)FXSystem.FX_TYPE.BONUS_IMPROVE_FX_FIGHT, m_oRoot);
        }
    }

    /// <summary>
    /// Hides or shows the body root, the carried objects, the circle, the above-head marker and the
    /// action drawing together; the gauges and the timer are not touched.
    /// </summary>
    public void Show(bool bShow)
    {
        m_oRoot.gameObject.SetActive(bShow);

        ShowGrabedObject(bShow);

        if (m_oCircleGUI != null)
        {
            m_oCircleGUI.gameObject.SetActive(bShow);
        }

        if (m_oAboveHead != null)
        {
            m_oAboveHead.gameObject.SetActive(bShow);
        }

        if (m_oDrawAction != null)
        {
            m_oDrawAction.gameObject.SetActive(bShow);
        }
    }

    public void RefreshSpriteDepth()
    {
        // Depth components that are inactive or disabled are skipped.
        SpriteDepth[] oDepthList = GetComponentsInChildren<SpriteDepth>();

        foreach(SpriteDepth oDepth in oDepthList)
        {
            if(oDepth.isActiveAndEnabled)
            {
                oDepth.UpdateDepthDefault();
            }
        }
    }

    public void RefreshObjectGrabbed()
    {
        ShowGrabedObject(m_oRoot.gameObject.activeInHierarchy);
    }

    /// <summary>
    /// Null entries in the grabbed list are logged with a warning and skipped.
    /// </summary>
    public void ShowGrabedObject(bool bShow)
    {
        foreach (ObjectOnMapMoving oGrabbed in m_oCharacter.m_oObjectGrabbedList)
        {
            if (oGrabbed != null)
            {
                ObjectOnMapFuncMovingSprite oMovingSprite = oGrabbed.GetComponent<ObjectOnMapFuncMovingSprite>();
                if (oMovingSprite != null)
                {
                    oMovingSprite.Show(bShow);
                }
            }
            else
            {
                Debug.LogWarning("errorhidinggrabbedobject,grabbedobjectnull");
            }
        }
    }

    public void ShowGrabbedObjectOnRelease(ObjectOnMapMoving oGrabbedObject)
    {
        // Passing true includes inactive children, so renderers hidden earlier are found and shown
        // again.
        ObjectOnMapFuncMovingSprite[] oAllMovingObjectRender = oGrabbedObject.GetComponentsInChildren<ObjectOnMapFuncMovingSprite>(true);

        foreach (ObjectOnMapFuncMovingSprite oMovingObjectRender in oAllMovingObjectRender)
        {
            oMovingObjectRender.Show(true);
        }
    }

    /// <summary>
    /// Saves the skin index, both default sprite ids and the Awake colours as hex strings; GetData
    /// reads the same keys.
    /// </summary>
    public virtual void AddData(JObject oData)
    {
        oData["BodyHeadIndex"] = m_iAlternateBodyHeadIndex;
        oData["DefaultSpriteIndexBody"] = m_iDefaultSpriteIndexBody;
        oData["DefaultSpriteIndexHead"] = m_iDefaultSpriteIndexHead;
        
        oData["m_oColorHead"] = JToken.FromObject(this.ColorToHex(m_oColorHead));
        oData["m_oColorBody"] = JToken.FromObject(this.ColorToHex(m_oColorBody));

    }

    public virtual void GetData(JObject oData)
    {
        // Preset to -1, so a save without this key restores no skin index.
        m_iAlternateBodyHeadIndex = -1;
        oData.GetDataVerif("BodyHeadIndex", ref m_iAlternateBodyHeadIndex);

        // Runs before the saved ids are read, so the saved ids override what it sets, including a
        // randomized head, and the same head returns.
        SetSkinFromIndex(m_iAlternateBodyHeadIndex);

        oData.GetDataVerif("DefaultSpriteIndexBody", ref m_iDefaultSpriteIndexBody);
        oData.GetDataVerif("DefaultSpriteIndexHead", ref m_iDefaultSpriteIndexHead);

        // Both colours share one string: a missing head key gives white, and a missing body key
        // reuses the head's value.
        string sDefaultColor = "ffffff";
        oData.GetDataVerif("m_oColorHead", ref sDefaultColor);
        m_oColorHead = this.HexToColor(sDefaultColor);
        oData.GetDataVerif("m_oColorBody", ref sDefaultColor);
        m_oColorBody = this.HexToColor(sDefaultColor);

        UpdateBodyHeadSprite();

    }

    #region Debug
    /// <summary>
    /// Inspector button that steps through the skins. From -1 the first press gives 0, then 1,
    /// wrapping at the table length; the saved skin index is not changed.
    /// </summary>
    [Inspect]
    public void NextTempAlternateBody()
    {
        if (m_oAlternateBody_Head == null || m_oAlternateBody_Head.Length == 0)
        {
            m_iTempAlternateIndex = -1;
        }
        else
        {
            m_iTempAlternateIndex = (++m_iTempAlternateIndex) % m_oAlternateBody_Head.Length;
        }
        SetSkinFromIndex(m_iTempAlternateIndex);

        UpdateBodyHeadSprite();
    }
    #endregion

    #region loyalty
    /// <summary>
    /// Lower mood gives a faster squash and a redder tint. A factor of 1 gives a squash speed of
    /// 1.2 and a tint 70% of the way to red.
    /// </summary>
    public void RefreshLoyaltyEffect()
    {
        //Va vite
        float fFactorMood = GetMonsterMoodDisplay();
        if (m_oSqueesh != null)
        {
            m_oSqueesh.m_fScalSpeed = 1.0f + fFactorMood * 0.2f;
        }
        m_oCharacter.m_oSpriteColor.SetMultColor( GetMonsterColorMoodDisplay(fFactorMood));
    }
    //Mood brut 0 1
    public float GetMonsterMoodDisplay()
    {
        // Mood of 10 or less maps to 1, 15 maps to 0.5, and 20 or more maps to 0.
        return 1.0f - Mathf.Clamp((m_oCharacter.m_oCharacterVital.m_fCurrentMood - 10) / 10, 0.0f, 1.0f);
    }
    //Mood colorisé avec facteur
    public Color GetMonsterColorMoodDisplay(float fFactor)
    {
       // Capped at 0.7, so the sprite never turns fully red.
       return Color.Lerp(Color.white, Color.red, Mathf.Clamp(fFactor,0.0f,0.7f));
    }
    //Mood colorisé brut
    public Color GetMonsterColorMoodDisplay()
    {
        return GetMonsterColorMoodDisplay(GetMonsterMoodDisplay());
    }

    #endregion

    /// <summary>
    /// Keeps one sleep effect at a time, attached to the head at an offset of 10 up and -5 in z,
    /// with its rotation reset to identity. The squash stops while sleeping; StopSleeping reverses
    /// both.
    /// </summary>
    public void StartSleeping()
    {
        if (m_oFXSleep == null)
        {
            Vector3 oOffset = new Vector3(0, 10, -5);
            m_oFXSleep = FXSystem.m_sFXSystem.StartFX((int)FXSystem.FX_TYPE.SLEEPING, this.m_oHead.gameObject, oOffset);
            m_oFXSleep.transform.rotation = Quaternion.identity;
        }

        if (m_oSqueesh != null)
        {
            m_oSqueesh.enabled = false;
        }
    }
    public void StopSleeping()
    {
        if (m_oFXSleep != null)
        {
            m_oFXSleep.SetActive(false);
            m_oFXSleep = null;
        }

        if (m_oSqueesh != null)
        {
            m_oSqueesh.enabled = true;
        }
    }

    #region Weapon
    /// <summary>
    /// When a different weapon is already held, this call only removes that weapon and does not
    /// attach oWeapon. Attaching parents the visible part under the body so it moves with it, and
    /// the weapon object under the character; it then sets the rest pose and starts the idle
    /// rotation.
    /// </summary>
    public void EquipeWeapon(ObjectOnMapFuncEquipementWeapon oWeapon)
    {
        if (m_oWeapon != null && m_oWeapon != oWeapon)
        {
            RemoveWeapon();
        }
        else
        {
            m_oWeapon = oWeapon;
            oWeapon.m_oEquipementDisplay.transform.parent = m_oBody.gameObject.transform;

            oWeapon.gameObject.transform.parent = this.gameObject.transform;
            ResetWeaponPos();
            StartWeaponIdleAnim();
        }
    }

    /// <summary>
    /// Stops the idle rotation, then queues two reparentings through ChangeHierarchi: the display
    /// goes back under the weapon object, and the weapon object moves to the scene root. The
    /// reference is cleared even when ChangeHierarchi is absent.
    /// </summary>
    public void RemoveWeapon()
    {
        if (m_oWeapon != null)
        {
            StopWeaponAnim();

            if (ChangeHierarchi.m_sInstance != null)
            {
                ChangeHierarchi.m_sInstance.AddHierarchieUpdate(m_oWeapon.m_oEquipementDisplay, m_oWeapon.gameObject, true, true, true);
                ChangeHierarchi.m_sInstance.AddHierarchieUpdate(m_oWeapon.gameObject, null);
            }

            m_oWeapon = null;
        }
    }

    /// <summary>
    /// Rest pose: half the head's local position plus the weapon's equip offset, with z forced to
    /// the front value. For example, a head at (0, 12) and an offset of (4, -2) give (4, 4, -0.5).
    /// The result becomes the base for the attack tweens.
    /// </summary>
    public void ResetWeaponPos()
    {
        if (m_oWeapon != null)
        {
            m_oWeapon.m_oEquipementDisplay.transform.localPosition = m_oHead.transform.localPosition * 0.5f + m_oWeapon.m_vRelativePosWhenEquiped;
            m_oWeapon.m_oEquipementDisplay.transform.localPosition = new Vector3(m_oWeapon.m_oEquipementDisplay.transform.localPosition.x, m_oWeapon.m_oEquipementDisplay.transform.localPosition.y, F_FRONT_WEAPON);

            m_vWeaponDefaultPosition = m_oWeapon.m_oEquipementDisplay.transform.localPosition;
            m_oWeapon.m_oEquipementDisplay.transform.localRotation = Quaternion.Euler(m_oWeapon.m_vRelativeRotationWhenEquiped);
        }
    }

    private void StartWeaponIdleAnim()
    {
        AnimateRotateBalance oRotateAnim = m_oWeapon.GetComponentInChildren<AnimateRotateBalance>();
        if (oRotateAnim != null)
        {
            oRotateAnim.enabled = true;
            oRotateAnim.Start();
        }
    }

    private void StopWeaponAnim()
    {
        AnimateRotateBalance oRotateAnim = m_oWeapon.GetComponentInChildren<AnimateRotateBalance>();
        if (oRotateAnim != null)
        {
            oRotateAnim.StopAnim();
            oRotateAnim.enabled = false;
        }
    }

    public void WeaponFront()
    {
        if (m_oWeapon != null)
        {
            ResetWeaponPos();
            StartWeaponIdleAnim();
        }
    }

    /// <summary>
    /// Only z changes; x and y are kept and the idle rotation stops. WeaponFront reapplies the full
    /// rest pose.
    /// </summary>
    public void WeaponOnBack()
    {
        if (m_oWeapon != null)
        {
            StopWeaponAnim();
            m_oWeapon.m_oEquipementDisplay.transform.localPosition = new Vector3(m_oWeapon.m_oEquipementDisplay.transform.localPosition.x, m_oWeapon.m_oEquipementDisplay.transform.localPosition.y, F_BACK_WEAPON);
        }
    }
    #endregion

    /// <summary>
    /// Uses a substring test: a fragment already present, even inside a longer one, is not added
    /// again and the callback does not fire.
    /// </summary>
    public void AddStatusText(string sAdd)
    {
        if (!m_oStatusString.Contains(sAdd))
        {
            m_oStatusString += sAdd;

            if (m_oOnChangeStatusText != null)
            {
                m_oOnChangeStatusText();
            }
        }
    }

    /// <summary>
    /// Removes every occurrence and fires the callback even when nothing matched.
    /// </summary>
    public void RemoveStatusText(string sRemove)
    {
        m_oStatusString = m_oStatusString.Replace(sRemove, string.Empty);
        if (m_oOnChangeStatusText != null)
        {
            m_oOnChangeStatusText();
        }
    }
}
