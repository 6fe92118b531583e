/*
 * Spawns floating feedback text from a pool. Each Display overload funnels into DisplayText, or
 * DisplayNumber for signed numbers, which styles a pooled object, places it and starts
 * DisplayMovingText. That coroutine adjusts the object's AnimateMove offset, waits for the move's
 * duration, restores the offset and deactivates the object. A static instance set in Awake lets
 * other code reach the component. m_fCompensateScale is shared between a Display call and the
 * coroutine it starts: StartCoroutine runs the coroutine up to its first yield at once, so the
 * coroutine reads the value that call just set.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

//-----------------------------------------------------------
// Description : TextFeedback
//-----------------------------------------------------------

public class TextFeedBack : MonoBehaviour
{
	public PoolManager m_oTextPoolManager;
	
    public float m_fMoveUpDecal = 1;
    /// <summary>
    /// Number of stacked offsets before the counter wraps. With 10, successive texts take offsets 1
    /// to 9, then 0, then 1 again.
    /// </summary>
    public int m_iNBMaxNumberInSamePosition = 10;

    private int m_iNbDecal;
	/// <summary>
	/// Inverse of the requested scale, written by each Display call and read at once by its
	/// coroutine, so the upward offset keeps the same screen size whatever the text's scale.
	/// </summary>
	private float m_fCompensateScale;
	private const float F_SCALE_DSIPLAY_TEXT_PRETTY = 0.25f;

    public static Vector2 m_vDefaultTextScale = new Vector2(200, 200);
	public static Vector2 m_vSmallTextScale = new Vector2(100, 100);
    public static Vector2 m_vBigTextScale = new Vector2(400, 400);
	public static Vector2 m_vVerySmallTextScale = new Vector2(50, 50);

	public static Vector3 F_DECAL_ABOVE_HEAD = new Vector3(0 , 30 , 0);
	public static Vector3 F_DECAL_ABOVE_HEAD_2 = new Vector3(0 , 40 , 0);
	public static Vector3 F_DECAL_ABOVE_HEAD_3 = new Vector3(0 , 50 , 0);

    /// <summary>
    /// Added to every spawn position, moving the text 100 units along negative z.
    /// </summary>
    private Vector3 V_IN_FRONT_VECTOR = new Vector3(0, 0, -100);

    public static TextFeedBack m_sTextFeedBack;

    private void Awake()
    {
        m_sTextFeedBack = this;
    }

    private void OnDestroy()
    {
        m_sTextFeedBack = null;
    }

    public GameObject DisplayNumber(int iNumber, Vector3 oPosition, bool bMoveUpDecal)
	{
		GameObject oTextGameObject = m_oTextPoolManager.GetFreeGameObject(0);
		oTextGameObject.transform.localScale = (new Vector3(F_SCALE_DSIPLAY_TEXT_PRETTY, F_SCALE_DSIPLAY_TEXT_PRETTY, 1));
		TMPro.TextMeshProUGUI oTextMesh = oTextGameObject.GetComponentInChildren<TMPro.TextMeshProUGUI>();
		// Positive values get a plus sign and negative ones a minus: 5 shows as "+5" and -3 as
		// "-3".
		oTextMesh.text = iNumber.ToString("+#;-#");
	
		oTextMesh.color = Color.white;
		// The color fields are set so the animation runs from the text color at zero alpha to the
		// same color opaque.
		AnimateToColor oAnim = oTextMesh.GetComponent<AnimateToColor>();
		oAnim.m_oColorOrigin = Color.white;
		oAnim.m_oColorDestination = Color.white;
		oAnim.m_oColorOrigin.a = 0;
	
		// Unlike DisplayText, this sets localPosition and keeps the fixed 0.25 scale with no
		// compensation.
		oTextGameObject.transform.localPosition = oPosition + V_IN_FRONT_VECTOR;

        m_fCompensateScale = 1;
		StartCoroutine(DisplayMovingText(oTextGameObject, Vector2.zero, bMoveUpDecal));

        return oTextGameObject;
    }
	
	public GameObject DisplaySmallText(string sText , Vector3 oPosition)
	{
		return DisplayText(sText, 0, oPosition, false, Vector2.zero, Color.white, 1, null);
	}

    public GameObject DisplaySmallText(string sText, Vector3 oPosition, bool bMoveUpDecal)
    {
        return DisplayText(sText, 0, oPosition, bMoveUpDecal, Vector2.zero, Color.white, 1, null);
    }
	
	public GameObject DisplayText(string sText , Vector3 oPosition)
	{
		return DisplayText(sText, 0, oPosition, false, Vector2.zero, Color.white, 1, null);
	}
	
	public GameObject DisplayText(string sText , Vector3 oPosition , bool bMoveUpDecal)
	{
		return DisplayText(sText, 0, oPosition, bMoveUpDecal, Vector2.zero, Color.white, 1, null);
	}
	
	public GameObject DisplayText(string sText , Vector3 oPosition , bool bMoveUpDecal , Color oColor)
	{
		return DisplayText(sText, 0, oPosition, bMoveUpDecal, Vector2.zero, oColor, 1, null);
	}

	public GameObject DisplayText(string sText, Vector3 oPosition, bool bMoveUpDecal, Color oColor, float fScale)
    {
		return DisplayText(sText, 0, oPosition, bMoveUpDecal, Vector2.zero, oColor, fScale, null);
    }

    public GameObject DisplayTextWithIcon(string sText, Vector3 oPosition, bool bMoveUpDecal = false,  tk2dSprite oSpriteToCopyInfo = null, float fScale = 1f)
	{
		return DisplayText(sText, 0, oPosition, bMoveUpDecal, Vector2.zero, Color.white, fScale, oSpriteToCopyInfo);
	}
	
	public GameObject DisplayTextWithIcon(string sText , Vector3 oPosition , bool bMoveUpDecal, tk2dSprite oSpriteToCopyInfo, float fScale , Color oColor)
    {
        return DisplayText(sText, 0, oPosition, bMoveUpDecal, Vector2.zero, oColor, fScale, oSpriteToCopyInfo);
    }
	
	public GameObject DisplayFastText(string sText, Vector3 oPosition, bool bMoveUpDecal, Vector2 vDecal , Color oColor, float fScale)
	{
		return DisplayText(sText, 1, oPosition, bMoveUpDecal, vDecal, oColor, fScale, null);
	}

	/// <summary>
	/// Shared path for every overload. iPrefabIndex picks the pool prefab (DisplayFastText uses 1,
	/// the rest 0), and fScale multiplies the base 0.25 scale, so fScale 2 gives 0.5.
	/// </summary>
	public GameObject DisplayText(string sText, int iPrefabIndex, Vector3 oPosition, bool bMoveUpDecal, Vector2 vDecal, Color oColor, float fScale, tk2dSprite oSpriteToCopyInfo)
    {
		GameObject oTextGameObject = m_oTextPoolManager.GetFreeGameObject(iPrefabIndex);
		oTextGameObject.transform.localScale = (new Vector3(fScale * F_SCALE_DSIPLAY_TEXT_PRETTY, fScale * F_SCALE_DSIPLAY_TEXT_PRETTY, 1));

		TMPro.TextMeshProUGUI oTextMesh = oTextGameObject.GetComponentInChildren<TMPro.TextMeshProUGUI>();
		oTextMesh.text = sText;
        oTextMesh.color = oColor;

        UnityEngine.UI.Outline oShadow = oTextGameObject.GetComponentInChildren<UnityEngine.UI.Outline>();

        // The outline keeps the hue and moves brightness 0.1 toward the middle: 0.3 becomes 0.4
        // and 0.8 becomes 0.7.
        HSBColor oHSBColor = new HSBColor(oColor);
        if (oHSBColor.brightness < 0.5f)
        {
            oHSBColor.brightness += 0.1F;
        }
        else
        {
            oHSBColor.brightness -= 0.1F;
        }
        oShadow.effectColor = oHSBColor.ToColor();  

        AnimateToColor oAnim = oTextMesh.GetComponent<AnimateToColor>();
        oAnim.m_oColorOrigin = oColor;
        oAnim.m_oColorDestination = oColor;
        oAnim.m_oColorOrigin.a = 0;

        oTextGameObject.transform.position = oPosition + V_IN_FRONT_VECTOR;
		
		// Only prefabs with a child sprite show an icon. It is copied from oSpriteToCopyInfo or
		// hidden, so a reused object does not keep an earlier icon.
		tk2dSprite oSpriteToChange = oTextGameObject.GetComponentInChildren<tk2dSprite>();
		if(oSpriteToChange != null)
		{
			if(oSpriteToCopyInfo != null)
			{
				oSpriteToChange.SetSprite(oSpriteToCopyInfo.Collection, oSpriteToCopyInfo.spriteId);
				oSpriteToChange.gameObject.SetActive(true);
			}
			else
			{
				oSpriteToChange.gameObject.SetActive(false);
			}
		}
		
        // With fScale 2 this is 0.5, which halves the offset the coroutine applies.
        m_fCompensateScale = 1 / fScale;
		StartCoroutine(DisplayMovingText(oTextGameObject , vDecal , bMoveUpDecal));

        return oTextGameObject;
    }
	
	/// <summary>
	/// DisplayMovingText
    /// Display the moving text.
	/// </summary>
	private IEnumerator DisplayMovingText(GameObject oTextGameObject , Vector2 vDecal , bool bMoveUpDecal)
    {
		// The offset is changed in place on the pooled object and restored after the wait, so
		// offsets do not pile up each time the object is reused.
		AnimateMove oAnimMove = oTextGameObject.GetComponentInChildren<AnimateMove>();
		if(bMoveUpDecal)
		{
			// The counter is shared by all texts, so texts spawned close together stack at
			// different heights.
			m_iNbDecal = (++m_iNbDecal) % m_iNBMaxNumberInSamePosition;
			float m_fOldDecalYValue = oAnimMove.m_vDecal.y;

			// Example: base y 2, counter 3, m_fMoveUpDecal 1 and fScale 2 give (2 + 3) × 0.5 +
			// vDecal.y = 2.5 + vDecal.y.
			oAnimMove.m_vDecal.y = ((oAnimMove.m_vDecal.y + m_iNbDecal * m_fMoveUpDecal) * m_fCompensateScale) + vDecal.y;
			oAnimMove.m_vDecal.x = vDecal.x;

			yield return new WaitForSeconds(oAnimMove.m_fDuration);
			oAnimMove.m_vDecal.y = m_fOldDecalYValue;
			oTextGameObject.SetActive(false);
		}
		else
		{
			float m_fOldDecalYValue = oAnimMove.m_vDecal.y;
			oAnimMove.m_vDecal.y *= m_fCompensateScale;
			oAnimMove.m_vDecal.y += vDecal.y;
			oAnimMove.m_vDecal.x = vDecal.x;
	
			yield return new WaitForSeconds(oAnimMove.m_fDuration);
			oAnimMove.m_vDecal.y = m_fOldDecalYValue;
			oTextGameObject.SetActive(false);
		}
	}
}
