/*
 * Drives a Rigidbody character from the Input axes on each physics step. Horizontal input sets an
 * acceleration, which is scaled up when it opposes the current motion and damped by friction
 * proportional to velocity. A vertical press from rest jumps. The collision callbacks keep the
 * ground and wall flags up to date from contact normals on the ground layers and refill the air
 * jumps that FixedUpdate spends.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerMove : MonoBehaviour
{
	public float m_fXSpeedOnGround = 10f;

	public float m_fJumpPower = 2f;

	public float m_fGravity = 2f;

	public float m_fGravityOnWall = 2f;

	public int m_iMaxNbAirJump = 2;

	public bool m_oOnGround;

	public bool m_oOnWall;

	public float m_fFrictionOnAir = 0.7f;

	public float m_fFrictionOnGround = 0.3f;

	public float m_fFrictionOnAirMove = 0.7f;

	public float m_fFrictionOnGroundMove = 0.3f;

	public float m_fReverseFrictionFactor = 2f;

	public LayerMask m_oGroundLayer;

	public float m_fOldVerticalAxis;

	private Vector2 m_vVelocity = Vector2.zero;

	/// <summary>
	/// Air jumps left before landing; Start fills it from m_iMaxNbAirJump, and any ground or wall
	/// contact refills it.
	/// </summary>
	private int m_iAirJump = 2;

	private HashSet<Collider> m_oGroundColliders = new HashSet<Collider>();

	private void Start()
	{
		m_iAirJump = m_iMaxNbAirJump;
	}

	private void FixedUpdate()
	{
		bool bJump = false;
		// A jump fires only on the step where the axis rises from exactly zero to positive, so
		// holding the key does not repeat it: 0 → 0.4 jumps, 0.4 → 1 does not.
		if (m_fOldVerticalAxis == 0f && Input.GetAxis("Vertical") > 0f)
		{
			bJump = true;
		}
		m_fOldVerticalAxis = Input.GetAxis("Vertical");
		float fForceX = 0f;
		float fForceY = 0f;
		bool bMoveRight = false;
		bool bMoveLeft = false;
		if (Input.GetAxis("Horizontal") > 0f)
		{
			bMoveRight = true;
			fForceX = m_fXSpeedOnGround;
		}
		else if (Input.GetAxis("Horizontal") < 0f)
		{
			bMoveLeft = true;
			fForceX = 0f - m_fXSpeedOnGround;
		}
		if (bMoveLeft)
		{
			// Pushing against the current motion multiplies the force: with speed 10 and factor 2,
			// pressing left while moving right gives -20 instead of -10.
			if (base.GetComponent<Rigidbody>().velocity.x > 0f)
			{
				fForceX *= m_fReverseFrictionFactor;
			}
		}
		if (bMoveRight)
		{
			if (base.GetComponent<Rigidbody>().velocity.x < 0f)
			{
				fForceX *= m_fReverseFrictionFactor;
			}
		}
		// In the air, the wall flag selects m_fGravityOnWall and otherwise m_fGravity; both are
		// added to the upward force.
		if (!m_oOnGround)
		{
			if (m_oOnWall)
			{
				fForceY += m_fGravityOnWall;
			}
			else
			{
				fForceY += m_fGravity;
			}
		}
		if (m_oOnGround)
		{
			if (bJump)
			{
				fForceY += m_fJumpPower;
			}
		}
		else if (bJump && m_iAirJump > 0)
		{
			m_iAirJump--;
			fForceY += m_fJumpPower;
		}
		// Friction subtracts coefficient × current x velocity. Idle on the ground at velocity 5
		// with 0.3 gives -1.5. Pressing right in the air at velocity 8 gives 10 - 0.7 × 8 = 4.4.
		// From this force alone the speed levels off where input equals friction, at about 14.3 in
		// the air and 33.3 on the ground.
		if (!bMoveLeft && !bMoveRight)
		{
			if (m_oOnGround)
			{
				fForceX -= m_fFrictionOnGround * base.GetComponent<Rigidbody>().velocity.x;
			}
			else
			{
				fForceX -= m_fFrictionOnAir * base.GetComponent<Rigidbody>().velocity.x;
			}
		}
		else if (m_oOnGround)
		{
			fForceX -= m_fFrictionOnGroundMove * base.GetComponent<Rigidbody>().velocity.x;
		}
		else
		{
			fForceX -= m_fFrictionOnAirMove * base.GetComponent<Rigidbody>().velocity.x;
		}
		// ForceMode.Acceleration ignores the body's mass, and the Vector2 becomes a Vector3 with z
		// set to 0.
		base.GetComponent<Rigidbody>().AddForce(new Vector2(fForceX, fForceY), ForceMode.Acceleration);
	}

	private void OnCollisionEnter(Collision oColl)
	{
		// Tests the bit for the other object's layer against the mask, so only ground-layer
		// colliders change the flags.
		if (((1 << oColl.gameObject.layer) & (int)m_oGroundLayer) != 0)
		{
			ContactPoint[] contacts = oColl.contacts;
			for (int i = 0; i < contacts.Length; i++)
			{
				ContactPoint contactPoint = contacts[i];
				// A nearly vertical upward normal (|x| < 0.1) counts as ground, and a nearly
				// horizontal one (|y| < 0.1) counts as wall, so one contact cannot be both. Only
				// ground contacts enter the collider set that OnCollisionExit uses.
				if (Mathf.Abs(contactPoint.normal.x) < 0.1f && contactPoint.normal.y > 0f)
				{
					m_oOnGround = true;
					m_oGroundColliders.Add(oColl.collider);
					m_iAirJump = m_iMaxNbAirJump;
				}
				if (Mathf.Abs(contactPoint.normal.y) < 0.1f)
				{
					m_oOnWall = true;
					m_iAirJump = m_iMaxNbAirJump;
				}
			}
		}
	}

	/// <summary>
	/// Leaving the last collider the player stands on clears only the ground flag; m_oOnWall is
	/// set here but never cleared in this class.
	/// </summary>
	private void OnCollisionExit(Collision oColl)
	{
		if (((1 << oColl.gameObject.layer) & (int)m_oGroundLayer) != 0)
		{
			// Removing a collider that was never added, such as a wall-only contact, changes
			// nothing, so the flag is just recomputed from the remaining ground colliders.
			m_oGroundColliders.Remove(oColl.collider);
			m_oOnGround = m_oGroundColliders.Count > 0;
		}
	}
}
