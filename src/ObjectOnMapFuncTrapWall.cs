/*
 * Wall-mounted trap whose 1x1 trigger zone sits on the cell next to the wall, on the side the wall
 * faces. The zone is recomputed whenever the rotate component reports a turn. The chosen offset is
 * kept in m_oPlateDecalGridPosition, and subclasses use it to move characters along that axis.
 */
using UnityEngine;

public class ObjectOnMapFuncTrapWall : ObjectOnMapFuncTrap
{
	public ObjectOnMapFuncGridRotate m_oObjectOnMapFuncGridRotate;

	protected IntVector2 m_oPlateDecalGridPosition;


	public override void Awake ()
	{
		base.Awake ();
		m_oObjectOnMapFuncGridRotate = GetComponentInChildren<ObjectOnMapFuncGridRotate> ();
	}

	public override void OnEnable ()
	{
		base.OnEnable ();
		// Uses the rotate component found in Awake, so the zone follows each rotation.
		m_oObjectOnMapFuncGridRotate.m_oOnRotateCallBack += OnRotate;
	}

	public override void OnDisable ()
	{
		base.OnDisable ();
		m_oObjectOnMapFuncGridRotate.m_oOnRotateCallBack -= OnRotate;

	}

	public override void SetTriggerPos ()
	{
		base.SetTriggerPos ();
		// FACE_FRONT gives offset (0,-1), FACE_BACK (0,1), FACE_LEFT (-1,0) and FACE_RIGHT (1,0).
		// Any other angle leaves both the zone and the offset unchanged.
		if (m_oObjectOnMapFuncGridRotate.m_eAngle == ObjectOnMapFuncGridRotate.Angle.FACE_FRONT) {
			m_oPlateDecalGridPosition = new IntVector2 (0, -1);
			m_oZoneTrigger.SetZone (m_oPlateDecalGridPosition, new IntVector2 (1, 1));
		} else if (m_oObjectOnMapFuncGridRotate.m_eAngle == ObjectOnMapFuncGridRotate.Angle.FACE_BACK) {
			m_oPlateDecalGridPosition = new IntVector2 (0, 1);
			m_oZoneTrigger.SetZone (m_oPlateDecalGridPosition, new IntVector2 (1, 1));
		} else if (m_oObjectOnMapFuncGridRotate.m_eAngle == ObjectOnMapFuncGridRotate.Angle.FACE_LEFT) {
			m_oPlateDecalGridPosition = new IntVector2 (-1, 0);
			m_oZoneTrigger.SetZone (m_oPlateDecalGridPosition, new IntVector2 (1, 1));
		} else if (m_oObjectOnMapFuncGridRotate.m_eAngle == ObjectOnMapFuncGridRotate.Angle.FACE_RIGHT) {
			m_oPlateDecalGridPosition = new IntVector2 (1, 0);
			m_oZoneTrigger.SetZone (m_oPlateDecalGridPosition, new IntVector2 (1, 1));
		}
	}

	private void OnRotate(ObjectOnMapFuncGridRotate.Angle fAngle)
	{
		RefreshTriggerZone ();
	}

}
