/*
 * A projectile whose direct hits do nothing: a character hit only ends the flight through EndFly,
 * while ground and map-object hits are empty. On a throw it detaches a range circle, places it at
 * the flight's end point and tags the EffectOn with the EXPLODE attack type. Explode propagates
 * visibility from the projectile's grid cell and applies the effect to every map object in the
 * reached cells and to every character within the radius. It then shakes the camera, starts an FX,
 * plays a sound and deactivates.
 */
using System.Collections.Generic;
using UnityEngine;

public class ProjectileExplode : Projectile
{
	public SoundName m_oSoundName;

	public bool m_bIncludeFirsUnWakbale;

	private AnimateMove m_oProjectileMove;

	public DrawCircle m_oRangeEffectArea;

	private float m_fEffectArea = 200f;

	public int m_iFXindex = -1;

	private float m_iFxPropagateDeltaTime = 0.1f;

	public override void OnDisable()
	{
		base.OnDisable();
		if (Singleton<ChangeHierarchi>.m_sInstance != null)
		{
			// The circle was unparented in Throw, so it is handed back to the projectile's
			// hierarchy through ChangeHierarchi and hidden.
			Singleton<ChangeHierarchi>.m_sInstance.AddHierarchieUpdate(m_oRangeEffectArea.gameObject, base.gameObject);
		}
		m_oRangeEffectArea.gameObject.SetActive(false);
	}

	public override void Throw(GameObject oSender, Vector3 vStartPosition, Vector3 vDirection, float fMaxDistance, float fSpeed, EffectOn oEffectOn, bool bFriendlyFire)
	{
		base.Throw(oSender, vStartPosition, vDirection, fMaxDistance, fSpeed, oEffectOn, bFriendlyFire);
		if (m_fEffectArea > 0f)
		{
			m_oRangeEffectArea.gameObject.SetActive(true);
			m_oRangeEffectArea.transform.SetParent(null);
			// Placed where an unobstructed flight ends: start + direction × max distance.
			// Subtracting the line thickness keeps the drawn ring inside the area, for example 200
			// - 10 → 190.
			m_oRangeEffectArea.transform.position = base.transform.position + m_vDirection * fMaxDistance;
			m_oRangeEffectArea.m_fRange = m_fEffectArea - m_oRangeEffectArea.m_fThickness;
			m_oRangeEffectArea.Refresh();
		}
		oEffectOn.SetAttackType(AttackType.EXPLODE);
	}

	public void SetEffectArea(float fEffectArea)
	{
		m_fEffectArea = fEffectArea;
	}

	public override bool HitCharacter(Character oCharac, RaycastHit2D hitInfo)
	{
		// Returning true counts as a stopping hit, so RefreshMove ends the flight and calls EndFly
		// without applying any effect.
		return true;
	}

	public override void HitGround(Vector3 vPosition)
	{
	}

	public override void HitObjectOnMap(ObjectOnMap oObjectOnMap, RaycastHit2D hitInfo)
	{
	}

	protected void Explode()
	{
		CameraTremble.m_sCameraTremble.Tremble(0.5f);
		FXSystem.m_sFXSystem.StartFX(m_iFXindex, base.transform.position);
		List<List<IntVector2>> oVisibilityGrid = new List<List<IntVector2>>();
		VisibilityCalculator.m_sVisibilityCalculator.VisibiliyListPropagate(m_fEffectArea, m_oGridPosition, m_bIncludeFirsUnWakbale, ref oVisibilityGrid);
		// Compared with squared distances to avoid square roots: a radius of 200 gives 40000, so a
		// character 150 away (22500) is in range.
		float fSquareRange = m_fEffectArea * m_fEffectArea;
		foreach (List<IntVector2> oVisibilityStep in oVisibilityGrid)
		{
			foreach (IntVector2 vCell in oVisibilityStep)
			{
				// Iterates over copies of the cell collections, so effects that add or remove grid
				// entries do not disturb the loop. Map objects in reached cells are not
				// range-checked; only characters are.
				HashSet<ObjectOnMap> oObjectsOnCell = new HashSet<ObjectOnMap>(GridMap.m_sGridMap.m_oObjectOnMap[vCell.x, vCell.y]);
				foreach (ObjectOnMap oObjectOnMap in oObjectsOnCell)
				{
					m_oEffectOn.EffectOnObjectOnMap(base.gameObject, oObjectOnMap);
				}
				List<Character> oCharactersOnCell = new List<Character>(GridMap.m_sGridMap.m_oGridCharacterList[vCell.x, vCell.y]);
				foreach (Character oCharacter in oCharactersOnCell)
				{
					if (IsInRange(oCharacter.transform.position, fSquareRange))
					{
						m_oEffectOn.EffectOnCharacter(base.gameObject, oCharacter);
					}
				}
			}
		}
		SoundManager.m_sSoundManager.PlayGameSound(m_oSoundName, base.transform.position);
		base.gameObject.SetActive(false);
	}

	protected bool IsInRange(Vector3 vPosition, float fSquareRange)
	{
		float fSquareDistance = Vector3.SqrMagnitude(vPosition - base.transform.position);
		if (fSquareDistance <= fSquareRange)
		{
			return true;
		}
		return false;
	}
}
