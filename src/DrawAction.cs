/*
 * Draws the targeting feedback for a character's power: a line and icon at the target, an
 * attack-range circle and an explosion-area circle. Each Update shows the character's current
 * TaskOrderPower with its stored target. Otherwise it hides everything, unless a PreviewAction
 * call set m_bPreview since the previous Update. Update clears that flag every time, so a preview
 * lasts only while it is requested again. Map-interaction targets are converted into the reused
 * m_oPowerActionTargetTemp. DisplaySetActionTarget plays a fade-and-scale tween on an icon at the
 * chosen target.
 */
using UnityEngine;


public class DrawAction : MonoBehaviour
{
    #region Fields
    public DrawCircle m_oRangeAttack;
    public DrawCircle m_oRangeEfectArea;
    public DrawAttackTarget m_oDrawAttackTarget;
    Character m_oCharacter;
    /// <summary>
    /// Set by PreviewAction and cleared at the end of each Update; it stops Update from hiding a
    /// preview requested since the previous Update.
    /// </summary>
    bool m_bPreview = false;
    public TMPro.TextMeshProUGUI m_oActiontitle;
    public UnityEngine.UI.Image m_oActionIcon;
    public UnityEngine.UI.Image m_oActionIconZone;
    public UnityEngine.UI.Image m_oActionIconOnSet;
    public SimpleTween<float> m_oIconSetAnim;
    /// <summary>
    /// Reused buffer, cleared at the start of each conversion.
    /// </summary>
    public ActionTarget m_oPowerActionTargetTemp = new ActionTarget();
    public bool m_bNewPower = false;

    TaskOrderPower m_oCurrentAttackPowerDisplay;
    #endregion

    #region Unity Callbacks
    public void OnDisable()
    {
        m_oCurrentAttackPowerDisplay = null;
        Hideall();
        m_bNewPower = false;
        
    }
    #endregion

    #region Functions
    public void SetCharacter(Character oCharacter)
    {
        m_oCharacter = oCharacter;
        m_oDrawAttackTarget.SetCharacter(oCharacter);
    }

    public void Hideall()
    {
        m_oDrawAttackTarget.gameObject.SetActive(false);
        m_oRangeAttack.gameObject.SetActive(false);
        m_oRangeEfectArea.gameObject.SetActive(false);
        m_oActiontitle.gameObject.SetActive(false);
        m_oActionIcon.gameObject.SetActive(false);
        m_oActionIconZone.gameObject.SetActive(false);
        m_oActionIconOnSet.gameObject.SetActive(false);

    }

    void Update()
    {
        if (m_oCharacter != null)
        {
            if (m_oCharacter.m_oCharaterAI.m_oTaskPool.m_oCurrentTask != null && m_oCharacter.m_oCharaterAI.m_oTaskPool.m_oCurrentTask is TaskOrderPower)
            {
                TaskOrderPower oPower = m_oCharacter.m_oCharaterAI.m_oTaskPool.m_oCurrentTask as TaskOrderPower;
                // A running power shows its target only; with bDisplayRange false, DisplayAttack
                // hides the range circle and zone icon.
                DisplayAttack(oPower, oPower.m_oPowerActionTarget, true, false);
            }
            else
            {
                // No power running: the drawing stays only if a preview was requested since the
                // previous Update.
                if (!m_bPreview)
                {
                    Hideall();
                    m_oCurrentAttackPowerDisplay = null;
                }
            }
        }
        m_bPreview = false;
    }


    void SetAttackTarget(Vector3 vTarget)
    {
        m_oDrawAttackTarget.SetTarget(vTarget);
        m_oDrawAttackTarget.Show();
        m_oDrawAttackTarget.gameObject.SetActive(true);
        m_oDrawAttackTarget.Refresh();
    }

    public void PreviewAction(MapBuilderInteraction.ActionPossibleTarget m_oActiontarget, Task oTask)
    {
        if (oTask is TaskOrderPower)
        {
            

            m_bPreview = true;

            ConvertActionTargetToPowerActionTarget(m_oActiontarget);

            DisplayAttack(oTask as TaskOrderPower, m_oPowerActionTargetTemp, true, true);
        }


    }

    void ConvertActionTargetToPowerActionTarget(MapBuilderInteraction.ActionPossibleTarget m_oActiontarget)
    {
        // Only the first set target kind is copied, in this order: position, enemy, friend,
        // building. Unity objects test true only when not null or destroyed.
        m_oPowerActionTargetTemp.Clear();
        if (m_oActiontarget.m_bPositionTargetSet)
        {
            m_oPowerActionTargetTemp.m_bTargetPosition = true;
            m_oPowerActionTargetTemp.m_vTargetPosition = m_oActiontarget.m_vPositionTarget;

        }
        else if (m_oActiontarget.m_oCharacterTargetEnnemy)
        {
            m_oPowerActionTargetTemp.m_oCharacterTargeted = m_oActiontarget.m_oCharacterTargetEnnemy;
        }
        else if (m_oActiontarget.m_oCharacterTargetFriends)
        {
            m_oPowerActionTargetTemp.m_oCharacterTargeted = m_oActiontarget.m_oCharacterTargetFriends;
        }
        else if (m_oActiontarget.m_oBuild)
        {
            m_oPowerActionTargetTemp.m_oObjectOnMap = m_oActiontarget.m_oBuild;
        }
    }



    public void PreviewAction(Task oTask)
    {
        if (oTask is TaskOrderPower)
        {
            m_bPreview = true;
            // With bDisplayTarget false the target block is skipped, so the null target is never
            // read.
            DisplayAttack(oTask as TaskOrderPower, null, false, true);
        }
    }

    void DisplayAttack(TaskOrderPower oPower, ActionTarget oPowerActionTarget, bool bDisplayTarget, bool bDisplayRange)
    {
        if (bDisplayTarget)
        {
            Vector3 vTarget = Vector3.zero;
            bool bTargetSet = GetTarget(oPowerActionTarget, out vTarget);

            if (bTargetSet)
            {
                SetAttackTarget(vTarget);

                SetAttackIcon(oPower, m_oActionIcon);
                m_oActionIcon.gameObject.SetActive(true);
                // The icon sits halfway between this object and the target, e.g. this at (0,0,0)
                // and target at (10,4,0) gives (5,2,0).
                m_oActionIcon.gameObject.transform.position = ((vTarget - transform.position) * 0.5f + transform.position);
            }
            else
            {
                m_oActionIcon.gameObject.SetActive(false);
            }



            // The explosion circle is drawn only for a projectile power with a positive explosion
            // range and a resolved target.
            if ((oPower is TaskOrderPowerAttackThrowProjectile) && bTargetSet && (oPower as TaskOrderPowerAttackThrowProjectile).m_fExplosionEffectRange > 0)
            {
                TaskOrderPowerAttackThrowProjectile oPThrow = oPower as TaskOrderPowerAttackThrowProjectile;

                m_oRangeEfectArea.transform.position = vTarget;
                m_oRangeEfectArea.m_fRange = oPThrow.m_fExplosionEffectRange - m_oRangeEfectArea.m_fThickness;

                // Compares squared distances from the character, not from this object; with range
                // 5 and a target 6 away, 36 > 25 turns the circle red.
                if ((vTarget - m_oCharacter.transform.position).sqrMagnitude > oPower.m_fPowerRange * oPower.m_fPowerRange)
                {
                    m_oRangeEfectArea.m_oColor = Color.red;
                }
                else
                {
                    m_oRangeEfectArea.m_oColor = Color.white;
                }
                m_oRangeEfectArea.gameObject.SetActive(true);

                m_oRangeEfectArea.Show();
                m_oRangeEfectArea.Refresh();



                SetAttackIcon(oPower, m_oActionIconZone);
                m_oActionIconZone.gameObject.SetActive(true);
            }
            else
            {
                m_oRangeEfectArea.gameObject.SetActive(false);
                m_oActionIconZone.gameObject.SetActive(false);
            }

        }

        if (bDisplayRange)
        {
            // Powers with a range of 21 or less get no range circle, but still get the zone icon
            // below.
            if (oPower.m_fPowerRange > 21)
            {
                m_oRangeAttack.m_fRange = oPower.m_fPowerRange - m_oRangeAttack.m_fThickness;
                m_oRangeAttack.gameObject.SetActive(true);
                m_oRangeAttack.Refresh();
            }
            else
            {
                m_oRangeAttack.gameObject.SetActive(false);
            }


            // This block runs after the target block and overrides the zone icon's state; with
            // bDisplayRange false the icon is hidden even when an explosion area is drawn.
            SetAttackIcon(oPower, m_oActionIconZone);
            m_oActionIconZone.gameObject.SetActive(true);
           

        }
        else
        {
            m_oRangeAttack.gameObject.SetActive(false);
            m_oActionIconZone.gameObject.SetActive(false);
        }


        

    }

    void SetAttackIcon(TaskOrderPower oPower, UnityEngine.UI.Image ActionIcon)
    {
        // Icon values from 100000 up select a building icon at index value - 100000, e.g. 100003
        // gives index 3; lower values index m_oCharacterIcon directly.
        ActionIconButtonCharacterAction.ActionIconType oIcon = m_oCharacter.m_oCharaterAI.GetActionItemFromTask(oPower).m_oActionIcon;
       
        if ((int)oIcon >= 100000)
        {
            int iBuildingIndex = (int) oIcon - 100000;
            ActionIcon.sprite = ObjectOnMapIcons.m_sObjectOnMapIcons.AccessNextFreeGameObject(iBuildingIndex).GetComponent<UnityEngine.UI.Image>().sprite;
        }
        else
        {
            ActionIcon.sprite = ActionIconManager.m_sActionIconManager.m_oCharacterIcon[((int)oIcon)];
        }
    }

    bool GetTarget(ActionTarget oPowerActionTarget, out Vector3 vTarget)
    {
        // Priority is a character that is ON_MAP, then an object on the map, then a position; a
        // targeted character off the map falls through to the next option.
        if (oPowerActionTarget.m_oCharacterTargeted != null && oPowerActionTarget.m_oCharacterTargeted.m_oCharacterSituation == Character.CharacterSituation.ON_MAP)
        {
            vTarget = oPowerActionTarget.m_oCharacterTargeted.transform.position;
            return true;
        }
        else if (oPowerActionTarget.m_oObjectOnMap != null)
        {
            vTarget = oPowerActionTarget.m_oObjectOnMap.transform.position;
            return true;

        }
        else if (oPowerActionTarget.m_bTargetPosition)
        {
            vTarget = oPowerActionTarget.m_vTargetPosition;
            return true;

        }
        else
        {
            // With no usable target the line is hidden here as a side effect.
            m_oDrawAttackTarget.gameObject.SetActive(false);
        }

        vTarget = Vector3.zero;
        return false;
    }

    public void DisplaySetActionTarget(TaskOrderPower oPower, MapBuilderInteraction.ActionPossibleTarget m_oActiontarget)
    {
        ConvertActionTargetToPowerActionTarget(m_oActiontarget);
        Vector3 vTarget = Vector3.zero;
        bool bTargetSet = GetTarget(m_oPowerActionTargetTemp, out vTarget);

        if (bTargetSet)
        {
            StartSetNewActionIcon(oPower, vTarget);
        }
    }

    void StartSetNewActionIcon(TaskOrderPower oPower, Vector3 vPosition)
    {
        m_oActionIconOnSet.gameObject.SetActive(true);
        m_oActionIconOnSet.transform.position = vPosition;
        SetAttackIcon(oPower, m_oActionIconOnSet);
        // The tween is created once and reused, so EndAnim is added to m_EndFunction only once.
        if (m_oIconSetAnim == null)
        {
            m_oIconSetAnim = new SimpleTween<float>(this, AnimSetNewAction, SimpleTweenType.EASE_OUTIN_CUBIC, 1, 0, 1);
            m_oIconSetAnim.m_EndFunction += EndAnim;
        }
        m_oIconSetAnim.StartTimeScaleIndependant();
    }

    void AnimSetNewAction(float fValue)
    {

        // The tween value sets alpha and scale together, e.g. 0.5 gives half alpha and a scale of
        // 2.
        m_oActionIconOnSet.color = new Color(1, 1, 1, fValue);
        m_oActionIconOnSet.transform.localScale = Vector3.one * 4 * fValue;

    }

    void EndAnim()
    {
        m_oActionIconOnSet.gameObject.SetActive(false);
    }

    #endregion
}
