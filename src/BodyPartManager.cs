/*
 * Spawns the pooled head and body pieces left behind when a character is cut up, gives each a
 * random shove and spin, and spreads blood on the grid. The character overload calls the general
 * overload twice, once for the head and once for the body, and that overload picks the pool from
 * the character type. It then puts the character's sprites on both pieces, adds blood scaled from
 * what the pieces yield once cut, and hands both pieces to an optional static callback. The
 * instance publishes itself as a static reference in Awake and clears it in OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;

public class BodyPartManager : MonoBehaviour
{
	/// <summary>
	/// Static access point for other code; it is null before Awake and after OnDestroy.
	/// </summary>
	public static BodyPartManager m_sBodyPartManager;

	/// <summary>
	/// Every piece created here starts with this quantity, whatever the character.
	/// </summary>
	private const int I_DEFAULT_BODY_RATION = 1;
	/// <summary>
	/// Sprite id put on both pieces when the character is a tyre, in place of the character's own
	/// head and body sprites.
	/// </summary>
	private const int I_SPRITE_TYRE_ID 		= 402;

    /// <summary>
    /// Scales the combined blood count into a spread amount, rounded up: 7 blood gives
    /// CeilToInt(2.1) = 3.
    /// </summary>
    public float m_fBloodOnFloorFactor 		= 0.3f;
	/// <summary>
	/// Multiplies a random direction whose x and y each lie in -1..1, so the impulse is at most
	/// about 1.41 * 20 = 28.3.
	/// </summary>
	public float m_fPowerSpreadBody 		= 20;
	public float m_fPowerRotateBody 		= 5;

	public enum HeadOrBody
	{
		HEAD,
		BODY
	};
  
	//-
	void Awake()
	{
		m_sBodyPartManager = this;
	}
	
	//-
	void OnDestroy()
	{
		m_sBodyPartManager = null;
	}

	public ObjectOnMapBodyPart CreateBodyPart(Vector3 vPosition, BodyPartType oBodyPartType, CharacterType oCharacterType, CharacterFamily oFamiliy, HeadOrBody oHeadOrBody, Vector3 vScale)
	{
		ObjectOnMapBodyPart oObjectOnMapBodyPart = null;
		
		// The pool is chosen in order: these two types take the evil pools first, even if their
		// value falls in 0..18. Other types with an integer value of 0 to 18 take the unrestrained
		// pools, and anything else takes the default character pools.
		if ( oCharacterType == CharacterType.FIRST_FOREST_CREATURE_ID ||	oCharacterType == CharacterType.SPIDER_SMALL )
		{
			if(oHeadOrBody == HeadOrBody.HEAD)
			{
				oObjectOnMapBodyPart = ObjectOnMapManager.m_sObjectOnMapManager.GetFreeGameObject( (int)ObjectOnMapManager.ObjectOnMapIndex.BODY_PART_HEAD_CUSTOM_EVIL ).GetComponent<ObjectOnMapBodyPart>();
			}
			else
			{
				oObjectOnMapBodyPart = ObjectOnMapManager.m_sObjectOnMapManager.GetFreeGameObject( (int)ObjectOnMapManager.ObjectOnMapIndex.BODY_PART_BODY_CUSTOM_EVIL ).GetComponent<ObjectOnMapBodyPart>();
			}
		}
		else if ( (int)oCharacterType >= 0 && (int)oCharacterType < 19 )
		{
			if(oHeadOrBody == HeadOrBody.HEAD)
			{
				oObjectOnMapBodyPart = ObjectOnMapManager.m_sObjectOnMapManager.GetFreeGameObject( (int)ObjectOnMapManager.ObjectOnMapIndex.CHARACTER_HEAD_CUSTOM_UNRESTRAINED).GetComponent<ObjectOnMapBodyPart>();
			}
			else
			{
				oObjectOnMapBodyPart = ObjectOnMapManager.m_sObjectOnMapManager.GetFreeGameObject( (int)ObjectOnMapManager.ObjectOnMapIndex.CHARACTER_BODY_CUSTOM_UNRESTRAINED).GetComponent<ObjectOnMapBodyPart>();
			}
		}
		else
		{
			if(oHeadOrBody == HeadOrBody.HEAD)
			{
				oObjectOnMapBodyPart = ObjectOnMapManager.m_sObjectOnMapManager.GetFreeGameObject( (int)ObjectOnMapManager.ObjectOnMapIndex.CHARACTER_HEAD ).GetComponent<ObjectOnMapBodyPart>();
			}
			else
			{
				oObjectOnMapBodyPart = ObjectOnMapManager.m_sObjectOnMapManager.GetFreeGameObject( (int)ObjectOnMapManager.ObjectOnMapIndex.CHARACTER_BODY ).GetComponent<ObjectOnMapBodyPart>();
			}
		}
		// The caller's scale is copied so the piece matches the size of the character it came
		// from.
		oObjectOnMapBodyPart.transform.localScale = vScale;

		oObjectOnMapBodyPart.SetBodyType(oBodyPartType);
		oObjectOnMapBodyPart.m_bIsMonster 	= oFamiliy == CharacterFamily.MONSTER;
		oObjectOnMapBodyPart.m_iQuantity 	= I_DEFAULT_BODY_RATION;

		oObjectOnMapBodyPart.GetComponent<Rigidbody2D>().AddForce( new Vector2( Random.Range(-1f, 1f), Random.Range(-1f, 1f) ) * m_fPowerSpreadBody, ForceMode2D.Impulse );
		// Random.value is in 0..1, so the torque is never negative and the piece always spins the
		// same way.
		oObjectOnMapBodyPart.GetComponent<Rigidbody2D>().AddTorque( Random.value * m_fPowerRotateBody );
		oObjectOnMapBodyPart.StartCoroutine( oObjectOnMapBodyPart.DontGoThrowWall( vPosition, 5f ) );
		// Position is set after the force and the coroutine; the impulse and torque take effect on
		// the rigidbody's next physics step.
		oObjectOnMapBodyPart.transform.position = vPosition;

		return oObjectOnMapBodyPart;
	}
	
	public void CreateBodyPart(Character oCharacter)
	{
        // Both pieces use the character's current position and its display root's scale. The head
        // and body part types come from the character's database row.
        ObjectOnMapBodyPart oObjectOnMapBodyPartHead = CreateBodyPart(	oCharacter.transform.position, 
        																CharacterDataBase.Instance.Rows[oCharacter.m_eCharacterType]._HeadType, 
            															oCharacter.m_eCharacterType, 
                														oCharacter.m_eCharacterFamily, 
                														HeadOrBody.HEAD,
                														oCharacter.m_oCharacterDisplay.m_oRoot.transform.localScale);
        
        ObjectOnMapBodyPart oObjectOnMapBodyPartBody = CreateBodyPart(	oCharacter.transform.position, 
        																CharacterDataBase.Instance.Rows[oCharacter.m_eCharacterType]._BodyType, 
            															oCharacter.m_eCharacterType, 
                														oCharacter.m_eCharacterFamily, 
                														HeadOrBody.BODY, 
                														oCharacter.m_oCharacterDisplay.m_oRoot.transform.localScale);
		
		// A tyre gets the fixed sprite on both pieces. Any other character copies the collection
		// and sprite id of its displayed head and body onto the matching piece.
		if(oCharacter.m_eCharacterType == CharacterType.TYRE)
		{
			oObjectOnMapBodyPartHead.GetComponent<ObjectOnMapFuncMovingSprite>().m_oSprite.SetSprite(I_SPRITE_TYRE_ID);
			oObjectOnMapBodyPartBody.GetComponent<ObjectOnMapFuncMovingSprite>().m_oSprite.SetSprite(I_SPRITE_TYRE_ID);
		}
		else
		{
			oObjectOnMapBodyPartHead.GetComponent<ObjectOnMapFuncMovingSprite>().m_oSprite.SetSprite( oCharacter.m_oCharacterDisplay.m_oHead.Collection, oCharacter.m_oCharacterDisplay.m_oHead.spriteId );
			oObjectOnMapBodyPartBody.GetComponent<ObjectOnMapFuncMovingSprite>().m_oSprite.SetSprite( oCharacter.m_oCharacterDisplay.m_oBody.Collection, oCharacter.m_oCharacterDisplay.m_oBody.spriteId );
		}
		// Spread blood
		IntVector2 iv2_GridPos = GridMap.m_sGridMap.GetGridPositionFromWorldPos(oCharacter.transform.position);
		// Blood comes from the FOOD_BLOOD count each piece yields when cut, summed over head and
		// body.
		int bloodOnfloor = 	oObjectOnMapBodyPartHead.GetCraftAfterCut().GetNbOnjectOnMap(ObjectOnMapType.FOOD_BLOOD)
							+ oObjectOnMapBodyPartBody.GetCraftAfterCut().GetNbOnjectOnMap(ObjectOnMapType.FOOD_BLOOD);
		// With no blood from either piece nothing is spread, so bloodless characters leave no
		// stain.
		if ( bloodOnfloor > 0 )
		{
			GridMap.m_sGridMap.AddBloodSpread(iv2_GridPos.x, iv2_GridPos.y, 10, Mathf.CeilToInt(bloodOnfloor * m_fBloodOnFloorFactor) );
		}
		
		// The callback is static and optional. Each call builds a new two-item list, head first,
		// then body.
		if (m_oBodyPartCreatedCallbackFromCharacter != null)
		{
			List<ObjectOnMapBodyPart> oListObjectOnMap = new List<ObjectOnMapBodyPart>();
			oListObjectOnMap.Add(oObjectOnMapBodyPartHead);
			oListObjectOnMap.Add(oObjectOnMapBodyPartBody);
			m_oBodyPartCreatedCallbackFromCharacter(oCharacter, oListObjectOnMap);
		}
	}

	public delegate void BodyPartCreateCallBack(Character oCharacter, List<ObjectOnMapBodyPart> oObjectOnMapBodyPart);
	public static BodyPartCreateCallBack m_oBodyPartCreatedCallbackFromCharacter;
}
