/*
 * Hands out pooled GUI widgets for characters. The instance is registered in a static field in
 * Awake and cleared in OnDestroy. Each Set method takes a free pooled object whose pool index is a
 * CharacterGUIType value. It parents the object to the character, its root, head or body, or to a
 * gauge list, then positions it and binds the character. The matching Remove methods give objects
 * back with FreeNotRecycleByDisableGameObject, and RemoveAboveHead unbinds first.
 */
using UnityEngine;

public class CharacterGUI : MonoBehaviour
{
    /// <summary>
    /// Each value, cast to int, is the pool slot used to fetch that widget, so reordering values
    /// changes which prefab is used.
    /// </summary>
    public enum	CharacterGUIType
    {
        CIRCLE = 0,
        LIFE_BAR = 1,
        STAMINA_BAR = 2,
        MISSION_KILL = 3,
        PATH = 4,
        MISSION_TIME = 5,
        SCARE = 6,
        LIFE_HEART_GAUGE = 7,
        MOOD_GAUGE = 8,
        FOOD_GAUGE = 9,
        REST_GAUGE = 10,
        POISON_GAUGE = 11,
        HYPNO_GAUGE = 12,
        FIGHT_STATE = 13,
        ABOVE_HEAD = 14,
        ATTACK_TARGET = 15,
        ACTION = 16,
        VIRGIN = 17,
        LIFE_BAR_IMPROVED = 18,
    }
    /// <summary>
    /// Null before Awake and after OnDestroy, so callers must check it outside that window.
    /// </summary>
    public static CharacterGUI m_sCharacterGUI;    
    public PoolManager m_oPoolGUI;

    private void Awake()
    {
        m_sCharacterGUI = this;
    }

    private void OnDestroy()
    {
        m_sCharacterGUI = null;
    }

    public CircleGUI SetCircle(Character oCharacter)
    {
        // The life bar, mission kill and path widgets call GetFreeGameObject without the second
        // argument; the other widgets pass false.
        GameObject oGameObject = m_oPoolGUI.GetFreeGameObject((int)CharacterGUIType.CIRCLE, false);
        CircleGUI oCircle = oGameObject.GetComponent<CircleGUI>();
        oCircle.SetCharacter(oCharacter);
        // The false argument discards world position, so the local position below places the
        // circle 2 units above the root.
        oGameObject.transform.SetParent(oCharacter.m_oCharacterDisplay.m_oRoot.transform, false);
        oGameObject.transform.localPosition = new Vector3(0, 2);
        return (oCircle);
    }

    public void RemoveCircle(CircleGUI oCircle)
    {
        m_oPoolGUI.FreeNotRecycleByDisableGameObject(oCircle.gameObject);
    }

    public DrawAttackTarget SetAttack(Character oCharacter)
    {
        GameObject oGameObject = m_oPoolGUI.GetFreeGameObject((int)CharacterGUIType.ATTACK_TARGET, false);
        DrawAttackTarget oAttackTarget = oGameObject.GetComponent<DrawAttackTarget>();
        oAttackTarget.SetCharacter(oCharacter);
        // This SetParent keeps world position, so local position and scale are reset afterwards to
        // snap the target to the character's origin at unit scale.
        oGameObject.transform.SetParent(oCharacter.transform);
        oGameObject.transform.localPosition = Vector3.zero;
        oGameObject.transform.localScale = Vector3.one;
        return (oAttackTarget);
    }

    public void RemoveAttack(DrawAttackTarget oDrawAttackTarget)
    {
        m_oPoolGUI.FreeNotRecycleByDisableGameObject(oDrawAttackTarget.gameObject);
    }

    public DrawAction SetAction(Character oCharacter)
    {
        GameObject oGameObject = m_oPoolGUI.GetFreeGameObject((int)CharacterGUIType.ACTION, false);
        DrawAction oDrawAction = oGameObject.GetComponent<DrawAction>();
        oDrawAction.SetCharacter(oCharacter);
        oDrawAction.transform.SetParent(oCharacter.transform);
        oDrawAction.transform.localPosition = Vector3.zero;
        oDrawAction.transform.localScale = Vector3.one;
        return (oDrawAction);
    }

    public void RemoveAction(DrawAction oDrawAction)
    {
        m_oPoolGUI.FreeNotRecycleByDisableGameObject(oDrawAction.gameObject);
    }
	public GameObject SetFightState(Character oCharacter)
	{
		GameObject FightState = m_oPoolGUI.GetFreeGameObject((int)CharacterGUIType.FIGHT_STATE, false);
		FightState.transform.SetParent(oCharacter.m_oCharacterDisplay.m_oRoot.transform, false);
		FightState.transform.localPosition =  new Vector3(0, 0);
		return FightState;
	}

	public void RemoveFightState(GameObject oFightState)
	{
		
		m_oPoolGUI.FreeNotRecycleByDisableGameObject(oFightState.gameObject);
	}
	
	public AboveHeadUI SetAboveHead(Character oCharacter)
	{
		GameObject oGameObject = m_oPoolGUI.GetFreeGameObject((int)CharacterGUIType.ABOVE_HEAD, false);
		AboveHeadUI oAboveHeadUI = oGameObject.GetComponent<AboveHeadUI>();
		oAboveHeadUI.SetCharacter(oCharacter);
		oGameObject.transform.SetParent(oCharacter.m_oCharacterDisplay.m_oHead.transform, false);
		// Sits at the head height minus 2; for example, a head 20 units tall gives a local y of
		// 18.
		oGameObject.transform.localPosition =  new Vector3(0f, oCharacter.m_oCharacterDisplay.m_oHead.GetBounds().size.y - 2f);
		return oAboveHeadUI;
	}
	
	public void RemoveAboveHead(AboveHeadUI oAboveHead)
	{
		// Unbinds the character before the widget returns to the pool.
		oAboveHead.CleanCharacter();
		m_oPoolGUI.FreeNotRecycleByDisableGameObject(oAboveHead.gameObject);
	}

    public BarGUILife SetLifeBar(Character oCharacter)
    {
        GameObject oGameObject = m_oPoolGUI.GetFreeGameObject((int)CharacterGUIType.LIFE_BAR);
        BarGUILife oLifeBar = oGameObject.GetComponent<BarGUILife>();
        oGameObject.transform.SetParent(oCharacter.transform);
        // World position 20 units above the head, set after parenting, so the bar follows the
        // character from there.
        oGameObject.transform.position = oCharacter.m_oCharacterDisplay.m_oHead.transform.position + new Vector3(0.0f, 20f, 0.0f);
        oLifeBar.SetCharacter(oCharacter);
        return (oLifeBar);
    }

    /// <summary>
    /// Works for any gauge type passed in, and the list it is parented into is also given to the
    /// gauge.
    /// </summary>
    public GaugeCharacter SetHeadFeedBack(Character oCharacter, CharacterGUIType eCharacterGUIType, GUISmoothList oGUISmoothGaugeList)
    {
        GameObject oGameObject = m_oPoolGUI.GetFreeGameObject((int)eCharacterGUIType, false);
        GaugeCharacter oHeartGauge = oGameObject.GetComponent<GaugeCharacter>();
        oHeartGauge.transform.SetParent(oGUISmoothGaugeList.transform, false);
        oHeartGauge.SetGUISmooth(oGUISmoothGaugeList);
        oHeartGauge.SetCharacter(oCharacter);
        return (oHeartGauge);
    }

    public void RemoveHeadFeedBack(GaugeCharacter oGaugeCharacter)
    {
        m_oPoolGUI.FreeNotRecycleByDisableGameObject(oGaugeCharacter.gameObject);
    }

    public GameObject SetVirginHead(Character oCharacter)
    {
        GameObject oGameObject = m_oPoolGUI.GetFreeGameObject((int)CharacterGUIType.VIRGIN, false);
        oGameObject.transform.SetParent(oCharacter.m_oCharacterDisplay.m_oHead.transform, false);
        oGameObject.transform.localPosition = new Vector3(0f, oCharacter.m_oCharacterDisplay.m_oHead.GetBounds().size.y - 2f);
        return (oGameObject);
    }

    public void RemoveVirginHead(GameObject AboveHead)
    {
        m_oPoolGUI.FreeNotRecycleByDisableGameObject(AboveHead.gameObject);
    }


    public GameObject SetMissionKill(Character oCharacter)
    {
        GameObject oGameObject = m_oPoolGUI.GetFreeGameObject((int)CharacterGUIType.MISSION_KILL);
        // Parented to the body but placed at the head's world position.
        oGameObject.transform.SetParent(oCharacter.m_oCharacterDisplay.m_oBody.transform);
        oGameObject.transform.position = oCharacter.m_oCharacterDisplay.m_oHead.transform.position;        
        return (oGameObject);
    }

    public GameObject SetMissionTime(Character oCharacter)
    {
        GameObject oGameObject = m_oPoolGUI.GetFreeGameObject((int)CharacterGUIType.MISSION_TIME, false);
        oGameObject.transform.SetParent(oCharacter.m_oCharacterDisplay.m_oBody.transform);
        oGameObject.transform.position = oCharacter.m_oCharacterDisplay.m_oHead.transform.position;
        return (oGameObject);
    }

    public void RemoveMissionTime(GameObject oMissionTime)
    {
        m_oPoolGUI.FreeNotRecycleByDisableGameObject(oMissionTime.gameObject);
    }

    public ScareLevel SetScareLevel(Character oCharacter)
    {
        GameObject oGameObject = m_oPoolGUI.GetFreeGameObject((int)CharacterGUIType.SCARE, false);        
        oGameObject.transform.SetParent(oCharacter.m_oCharacterDisplay.m_oRoot.transform, false);
        // Copies the head's world position, then zeroes local z so the widget stays in the root's
        // depth plane.
        oGameObject.transform.position = oCharacter.m_oCharacterDisplay.m_oHead.transform.position;
        oGameObject.transform.localPosition = new Vector3(oGameObject.transform.localPosition.x, oGameObject.transform.localPosition.y, 0);
        return (oGameObject.GetComponent<ScareLevel>());
    }

    public void RemoveScareLevel(ScareLevel oScareLevel)
    {
        m_oPoolGUI.FreeNotRecycleByDisableGameObject(oScareLevel.gameObject);
    }

    public DrawPath SetDisplayPath(Character oCharacter)
    {
        GameObject oGameObject = m_oPoolGUI.GetFreeGameObject((int)CharacterGUIType.PATH);
        oGameObject.transform.SetParent(oCharacter.transform);
        oGameObject.transform.localPosition = Vector3.zero;
        DrawPath oPath = oGameObject.GetComponent<DrawPath>();
        // The path colour comes from the character's family and whether its AI is controlled.
        oPath.SetPathFinding(oCharacter.m_oCharacterMove, Character.GetColorType(oCharacter.m_eCharacterFamily, oCharacter.m_oCharaterAI.IsControlled()));
        return (oPath);
    }
}
