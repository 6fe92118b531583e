/*
 * Wall trap that throws a pooled spider-web projectile at each character in the zone instead of
 * applying its effect directly; the projectile carries the trap's effect. The start hook is
 * emptied, so no start sound plays.
 */
using UnityEngine;

public class ObjectOnMapFuncTrapWallProjectile : ObjectOnMapFuncTrapWall
{
	private float m_fMaxDistance = 100;
	private float m_fSpeed = 500;

	private ObjectOnMapType m_oProjectileIndex = ObjectOnMapType.PROJECTILE_SPIDER_WEB;

	public override void ApplyEffect ()
	{
		foreach (Character character in m_oZoneTrigger.m_oCharacterInTheZone) {
			Projectile oProjectile = ObjectOnMapManager.m_sObjectOnMapManager.GetFreeGameObject ((int)m_oProjectileIndex).GetComponent<Projectile> ();
			Vector3 vIP=character.transform.position - GetObjectOnMapAttach ().GetCenterWorldPos ();
			Vector3 vOP= GetObjectOnMapAttach ().GetCenterWorldPos ();
			// The spawn point moves to the wall side facing the character. The larger axis of the
			// offset picks the side, and the point shifts half a cell plus 0.2 along it. Example:
			// a character 3 right and 1 up moves x by half the cell width plus 0.2.
			if (Mathf.Abs( vIP.x )>Mathf.Abs(vIP.y)) {
				vOP.x += Mathf.Sign(vIP.x)*(GridMap.m_sGridMap.m_fCellWidth / 2 + 0.2f);
			} else {
				vOP.y += Mathf.Sign(vIP.y)*(GridMap.m_sGridMap.m_fCellHeight / 2 + 0.2f);
			}
			// The aim is recomputed from the shifted spawn point, not from the wall center.
			vIP=character.transform.position - vOP;
			oProjectile.Throw (gameObject, vOP, vIP,m_fMaxDistance,m_fSpeed,m_oEffectOn,true);
		}
	}

	public override void OnStartTrap()
	{

	}

}
