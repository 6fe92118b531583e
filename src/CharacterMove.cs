/*
 * Moves a character along a path and keeps its registration in the GridMap cell lists current. On
 * each physics step it works out the current cell. When the cell changes, it moves the character
 * between cells, fires the cell leave and enter callbacks, reads the ground speed and room,
 * notifies listeners and plays a step sound. The final speed is the base speed multiplied by five
 * factors. Enabling resets those factors and subscribes to pathfinding topology changes so an
 * active move can re-path; disabling undoes the registration and the subscription.
 */
using System;
using UnityEngine;

public class CharacterMove : FollowPathMove
{
	[HideInInspector]
	public IntVector2 m_oGridPos;

	public CharacterAI m_oCharacterAI;

	[HideInInspector]
	public RoomManager.Room m_oCurrentRoom;

	/// <summary>
	/// Carrying an object halves speed; not carrying leaves it at 1.
	/// </summary>
	private const float F_CARRY_NO_OBJECT = 1f;

	private const float F_CARRY_OBJECT = 0.5f;

	/// <summary>
	/// Smoothing rate: the mover closes this much of the gap to its target per second.
	/// </summary>
	private float m_fMoveSmooth = 12f;

	[HideInInspector]
	public float m_fMoodModifSpeed = 1f;

	[HideInInspector]
	public float m_fGroundModifSpeed = 1f;

	[HideInInspector]
	public float m_fCarryModifSpeed = 1f;

	[HideInInspector]
	public float m_fTaskBonusModifSpeed = 1f;

	[HideInInspector]
	public float m_fLeaderModifSpeed = 1f;

	private IntVector2 m_oNewGridPos;

	private IntVector2 m_oOldGridPos;

	private Character m_oCharacter;

	public ToolExt.SimpleCallBack m_oOnGridPosChangeCallback;

	/// <summary>
	/// A squared distance, so step sounds play only within 300 units of the player camera.
	/// </summary>
	private const float F_SOUND_STEP_MAX_DISTANCE_SQR = 90000f;

	/// <summary>
	/// Forces the first refresh to register the cell even when it is unchanged, and skips the leave
	/// callback for the placeholder cell.
	/// </summary>
	public bool m_bFirstRefreshGrid = true;

	public override void Awake()
	{
		base.Awake();
		m_oCharacter = m_oCharacterAI.m_oCharacter;
	}

	public override void OnEnable()
	{
		base.OnEnable();
		// Registers at cell (0,0) as a placeholder until the first RefreshGridPosition moves the
		// character to its real cell.
		m_oGridPos = new IntVector2(0, 0);
		if (GridMap.m_sGridMap != null)
		{
			GridMap.m_sGridMap.AddCharacter(m_oGridPos.x, m_oGridPos.y, m_oCharacter);
		}
		PathFindManager.m_oOnPathfindTopologieChange += new PathFindManager.OnPathfindTopologieChange(TopologieChange);
		m_oCurrentRoom = null;
		m_fMoodModifSpeed = 1f;
		m_fGroundModifSpeed = 1f;
		m_fCarryModifSpeed = 1f;
		m_fTaskBonusModifSpeed = 1f;
		m_fLeaderModifSpeed = 1f;
		m_bFirstRefreshGrid = true;
	}

	public override void OnDisable()
	{
		base.OnDisable();
		if (GridMap.m_sGridMap != null)
		{
			GridMap.m_sGridMap.RemoveCharacter(m_oGridPos.x, m_oGridPos.y, m_oCharacter);
		}
		PathFindManager.m_oOnPathfindTopologieChange -= new PathFindManager.OnPathfindTopologieChange(TopologieChange);
	}

	public override void OnPathFound()
	{
		base.OnPathFound();
		if (m_oPath != null && m_oPath.vectorPath.Count > 2)
		{
			// With a smoothing rate of 12 this advances 0.2 * 7 / 12 ≈ 0.117, and only when the
			// path has more than two points.
			UpdateMove(0.2f * (7f / m_fMoveSmooth));
		}
	}

	public override void UpdatePosition(float fDeltaTime)
	{
		// On the last segment, the mover moves toward the target by one minus the squared ratio of
		// the target-to-end distance to the segment length. A segment of 10 with the target 5 from
		// the end gives 25/100 = 0.25, so it moves 75% of the way.
		if (m_iCurrentWayPoint == m_oPath.vectorPath.Count - 2)
		{
			Vector3 vTargetToLast = m_oPath.vectorPath[m_iCurrentWayPoint + 1] - m_vTarget;
			float fRemaining = Vector3.SqrMagnitude(vTargetToLast) / Vector3.SqrMagnitude(m_oPath.vectorPath[m_iCurrentWayPoint + 1] - m_oPath.vectorPath[m_iCurrentWayPoint]);
			fRemaining = Mathf.Clamp01(fRemaining);
			m_oMoverGameObject.transform.position += (m_vTarget - m_oMoverGameObject.transform.position) * (1f - fRemaining);
			m_oMoverGameObject.transform.position = new Vector3(m_oMoverGameObject.transform.position.x, m_oMoverGameObject.transform.position.y, 0f);
		}
		else
		{
			// Otherwise it closes a fraction of the gap set by frame time times 12, capped at 1; a
			// 0.02 s frame moves 24%. Z is then flattened to 0.
			m_oMoverGameObject.transform.position += (m_vTarget - m_oMoverGameObject.transform.position) * Mathf.Clamp01(Time.deltaTime * m_fMoveSmooth);
			m_oMoverGameObject.transform.position = new Vector3(m_oMoverGameObject.transform.position.x, m_oMoverGameObject.transform.position.y, 0f);
		}
	}

	public override void FixedUpdate()
	{
		base.FixedUpdate();
		RefreshGridPosition();
	}

	public void InitGridPosition(Vector3 vPosition)
	{
		// Removes the character from both the old and the new cell before adding it, so the new
		// cell never holds it twice.
		GridMap.m_sGridMap.RemoveCharacter(m_oGridPos.x, m_oGridPos.y, m_oCharacter);
		m_oMoverGameObject.transform.position = vPosition;
		m_oGridPos = GridMap.m_sGridMap.GetGridPositionFromWorldPos(vPosition);
		GridMap.m_sGridMap.RemoveCharacter(m_oGridPos.x, m_oGridPos.y, m_oCharacter);
		GridMap.m_sGridMap.AddCharacter(m_oGridPos.x, m_oGridPos.y, m_oCharacter);
	}

	public void RefreshGridPosition()
	{
		if (!(GridMap.m_sGridMap != null))
		{
			return;
		}
		m_oNewGridPos = GridMap.m_sGridMap.GetGridPositionFromWorldPos(m_oMoverGameObject.transform.position);
		// Acts only on a cell change or on the forced first refresh.
		if (!m_oGridPos.Equals(m_oNewGridPos) || m_bFirstRefreshGrid)
		{
			GridMap.m_sGridMap.RemoveCharacter(m_oGridPos.x, m_oGridPos.y, m_oCharacter);
			GridMap.m_sGridMap.AddCharacter(m_oNewGridPos.x, m_oNewGridPos.y, m_oCharacter);
			m_oOldGridPos = m_oGridPos;
			m_oGridPos = m_oNewGridPos;
			if (GridMap.m_sGridMap.m_oCaracterGridCallbackLeave[m_oOldGridPos.x, m_oOldGridPos.y] != null && !m_bFirstRefreshGrid)
			{
				GridMap.m_sGridMap.m_oCaracterGridCallbackLeave[m_oOldGridPos.x, m_oOldGridPos.y](m_oCharacter, m_oOldGridPos.x, m_oOldGridPos.y);
			}
			if (GridMap.m_sGridMap.m_oCaracterGridCallbackEnter[m_oNewGridPos.x, m_oNewGridPos.y] != null)
			{
				GridMap.m_sGridMap.m_oCaracterGridCallbackEnter[m_oNewGridPos.x, m_oNewGridPos.y](m_oCharacter, m_oNewGridPos.x, m_oNewGridPos.y);
			}
			// When ground slowdown is disabled for this character, slow ground (for example 0.6)
			// is raised to 1 while faster ground (1.3) is kept.
			m_fGroundModifSpeed = GridMap.m_sGridMap.m_oGroundSpeed[m_oGridPos.x, m_oGridPos.y];
			if (!m_oCharacter.m_oCharacterCarac.m_bWalkingSpeedSlowDownByGroundType && m_fGroundModifSpeed < 1f)
			{
				m_fGroundModifSpeed = 1f;
			}
			m_oCurrentRoom = GetCurrentRoom();
			if (m_oOnGridPosChangeCallback != null)
			{
				m_oOnGridPosChangeCallback();
			}
			// Plays one step sound per cell change rather than per frame.
			playStepSound();
			m_bFirstRefreshGrid = false;
		}
	}

	private void playStepSound()
	{
		// Skips the sound when there is no sound manager or grid, or when the camera is 300 units
		// or more away.
		if (!(SoundManager.m_sSoundManager != null) || !(GridMap.m_sGridMap != null) || !(Vector3.SqrMagnitude(base.gameObject.transform.position - MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position) < F_SOUND_STEP_MAX_DISTANCE_SQR))
		{
			return;
		}
		FloorType floorType = GridMap.m_sGridMap.m_oFloorTypeGrid[m_oGridPos.x, m_oGridPos.y];
		if (floorType == FloorType.FLOOR_WOOD)
		{
			SoundManager.m_sSoundManager.PlayGameSound(SoundName.STEP_WOOD, base.transform.position);
		}
		else if ((int)floorType >= 0)
		{
			SoundManager.m_sSoundManager.PlayGameSound(SoundName.STEP_INTERIOR, base.transform.position);
		}
		else
		{
			SoundManager.m_sSoundManager.PlayGameSound(SoundName.STEP_DEFAULT, base.transform.position);
		}
	}

	private RoomManager.Room GetCurrentRoom()
	{
		if ((int)GridMap.m_sGridMap.m_oFloorTypeGrid[m_oGridPos.x, m_oGridPos.y] > -1)
		{
			ObjectOnMapFloor objectOnMapGrid = GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapFloor>(m_oGridPos);
			if (objectOnMapGrid != null)
			{
				return objectOnMapGrid.m_oRoom;
			}
		}
		return null;
	}

	private void TopologieChange()
	{
		// Re-paths only while a move is in progress and the target has not been reached.
		if (m_bMoving && !m_bArrived)
		{
			RefreshPathFindingLastTarget();
		}
	}

	public override float GetSpeed()
	{
		// For example, a base of 5 with ground 0.8 and carry 0.5 and the other factors at 1 gives
		// 2.
		return base.GetSpeed() * m_fMoodModifSpeed * m_fGroundModifSpeed * m_fCarryModifSpeed * m_fTaskBonusModifSpeed * m_fLeaderModifSpeed;
	}

	public void SetCarryObjectSpeed(bool bCarry)
	{
		if (bCarry)
		{
			m_fCarryModifSpeed = F_CARRY_OBJECT;
		}
		else
		{
			m_fCarryModifSpeed = F_CARRY_NO_OBJECT;
		}
	}

	public override void RefreshPathFindingLastTarget()
	{
		base.RefreshPathFindingLastTarget();
	}
}
