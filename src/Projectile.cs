/*
 * Flies a projectile in a straight line over a set distance from a coroutine that steps on a
 * timer. Each step raycasts in 2D against the solid mask to find hits on characters, on map
 * objects (walls are resolved through the grid) and, when it ends with nothing hit, on the ground.
 * Hits hand off to an EffectOn and can bounce off map objects by reflecting the direction.
 * Optional curved display children bob in shrinking arcs. The sender is linked so that its death
 * or disable unlinks it. Save and load write this state to JSON and, once all map objects have
 * loaded, relink the sender and throw again over the remaining distance.
 */
using System.Collections;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.Serialization;

public class Projectile : ObjectOnMapMoving
{
	protected Vector3 m_vDirection;

	/// <summary>
	/// Counts down from m_fMaxDistance as the coroutine moves; at or below zero the flight ends.
	/// </summary>
	protected float m_fDistanceLeft;

	protected float m_fMaxDistance;

	private float m_fSpeed;

	public LayerMask oLayerMaskSolid;

	public bool m_bRotationDuringBouncing;

	public bool m_bHitVictim = true;

	public bool m_bHitMonster = true;

	public bool m_bHitHunter = true;

	public bool m_bHitForestCreature = true;

	public bool m_bHitDestructibleObjectOnMap = true;

	public bool m_bBounce = true;

	public bool m_bHitGround;

	/// <summary>
	/// Seconds between steps. The distance per step comes from the game time actually elapsed, not
	/// from this value.
	/// </summary>
	public float m_fRefreshDeltaTime = 0.04f;

	public float m_fCurvedHeigh = 10f;

	private bool m_bFriendlyFire;

	public EffectOn m_oEffectOn;

	protected ObjectOnMap m_oSenderObjectOnMap;

	protected Character m_oSenderCharacter;

	protected GameObject m_oSender;

	private SimpleTween<float> m_oCurvedTween;

	private const float F_CURVE_REBOND_START_HEIGHT = 50f;

	private const float F_CURVE_ROTATE_START_SPEED = -600f;

	[FormerlySerializedAs("m_oMovingDisplayObject")]
	public GameObject[] m_oRotatingDisplayObject;

	public GameObject[] m_oCurvedDisplayObject;

	/// <summary>
	/// Local positions captured in OnEnable; the arc offset is added to them, and ResetCurvePos
	/// restores them.
	/// </summary>
	private Vector3[] m_oCurveObjectDefaultPos;

	private int m_iCurvedRepond;

	private float m_fCurveRebondDistance;

	/// <summary>
	/// Distance travelled where the current arc began; m_fCurveRebondDistance is that arc's length.
	/// </summary>
	private float m_fCurveRebondDistanceStart;

	private float m_fRotationDuringCurve;

	private float m_fRotationDuringCurveSpeed;

	private float m_fCurveRebondHeight = F_CURVE_REBOND_START_HEIGHT;

	private Vector3 vDecalTemp = new Vector3(0f, 0f, 0f);

	protected bool m_bBouncing;

	public override void OnEnable()
	{
		base.OnEnable();
		// Must run before Throw, because the curve code indexes this array by display object.
		m_oCurveObjectDefaultPos = new Vector3[m_oCurvedDisplayObject.Length];
		for (int i = 0; i < m_oCurvedDisplayObject.Length; i++)
		{
			m_oCurveObjectDefaultPos[i] = m_oCurvedDisplayObject[i].transform.localPosition;
		}
	}

	public override void OnDisable()
	{
		base.OnDisable();
		// Unsubscribes from the sender's callbacks so a disabled projectile no longer reacts to
		// the sender's death or disable.
		UnlinkSender();
		ResetCurvePos();
	}

	public virtual void Throw(GameObject oSender, Vector3 vStartPosition, Vector3 vDirection, float fMaxDistance, float fSpeed, EffectOn oEffectOn, bool bFriendlyFire)
	{
		m_fMaxDistance = fMaxDistance;
		m_fDistanceLeft = fMaxDistance;
		base.transform.position = vStartPosition;
		m_vDirection = vDirection;
		m_fSpeed = fSpeed;
		m_oEffectOn = oEffectOn;
		LinkSender(oSender);
		// Direction is flattened onto the XY plane before normalizing, so a z component never
		// slows the 2D movement.
		m_vDirection.z = 0f;
		m_vDirection.Normalize();
		m_bFriendlyFire = bFriendlyFire;
		if (m_oRotatingDisplayObject.Length > 0)
		{
			UpdateRotationOnDirection();
		}
		m_bBouncing = false;
		if (m_oCurvedDisplayObject.Length > 0)
		{
			InityCurvedMove();
		}
		// Each call starts a new movement coroutine; AfterAllObjectOnMapLoad uses this to resume a
		// loaded projectile.
		StartCoroutine(RefreshMove());
	}

	private IEnumerator RefreshMove()
	{
		// A zero or negative distance deactivates the projectile at once, without raycasting or
		// hit effects.
		bool bFlying = m_fDistanceLeft > 0f;
		if (!bFlying)
		{
			base.gameObject.SetActive(false);
			yield break;
		}
		float fOldTime = Time.time;
		while (bFlying)
		{
			// Uses game time since the previous step: speed 500 over 0.04 s gives 20 units. On the
			// first pass fOldTime was just set, so the distance is 0 and the raycast is skipped.
			float fDistance = m_fSpeed * (Time.time - fOldTime);
			fOldTime = Time.time;
			m_fDistanceLeft -= fDistance;
			// Clamps the overshoot: with 15 units left and a 20-unit step, the distance left
			// becomes -5 and the step shrinks to 15, ending exactly at the maximum distance.
			if (m_fDistanceLeft <= 0f)
			{
				fDistance += m_fDistanceLeft;
				bFlying = false;
			}
			Vector3 vNextPosition = base.transform.position + m_vDirection * fDistance;
			bool bHitSomething = false;
			if (fDistance > 0f)
			{
				// Casts only this step's length from the current position. Hits on the sender's
				// own object are ignored.
				RaycastHit2D oHit = Physics2D.Raycast(base.transform.position, m_vDirection, fDistance, oLayerMaskSolid.value);
				if (oHit.collider != null && oHit.collider.gameObject != m_oSender)
				{
					vNextPosition = oHit.point;
					bool bHitObject = false;
					// Once it has bounced, the projectile no longer checks characters, only map
					// objects.
					if (!m_bBouncing)
					{
						bHitSomething |= CheckHitOnCharacter(oHit);
					}
					if (m_bHitDestructibleObjectOnMap && !bHitSomething)
					{
						bHitObject = CheckHitOnObjectOnMap(oHit);
						bHitSomething |= bHitObject;
					}
					if (bHitObject)
					{
						if (m_bBounce)
						{
							// Reflects the direction by splitting it into normal and tangent parts
							// and flipping the normal part: direction (1,0) against normal (-1,0)
							// gives a normal part of (1,0), a tangent part of (0,0) and a new
							// direction of (-1,0). The rest of the step continues from the hit
							// point.
							float fDistanceAfterBounce = fDistance - Vector3.Distance(oHit.point, base.transform.position);
							Vector3 vNormalPart = Vector3.Dot(m_vDirection, oHit.normal) * oHit.normal;
							Vector3 vTangentPart = m_vDirection - vNormalPart;
							m_vDirection = vTangentPart - vNormalPart;
							m_vDirection.Normalize();
							vNextPosition = (Vector3)oHit.point + m_vDirection * fDistanceAfterBounce;
							m_bBouncing = true;
							// A bounce is not a stopping hit, so the flight continues.
							bHitSomething = false;
							if (m_oRotatingDisplayObject.Length > 0)
							{
								UpdateRotationOnDirection();
							}
						}
						else
						{
							base.transform.position = vNextPosition;
							bHitSomething = true;
						}
					}
					bFlying = !bHitSomething;
				}
			}
			if (m_oCurvedDisplayObject.Length > 0)
			{
				UpdateCurveMove();
			}
			// Ground effects apply only when the flight ran out of distance without hitting a
			// target.
			if (m_bHitGround && !bFlying && !bHitSomething)
			{
				HitGround(vNextPosition);
			}
			if (!bFlying)
			{
				EndFly();
				if (m_oCurvedDisplayObject.Length > 0)
				{
					ResetCurvePos();
				}
				break;
			}
			yield return new WaitForSeconds(m_fRefreshDeltaTime);
			// The position is applied after the wait, so each step's hit tests use the position
			// from before the wait.
			base.transform.position = vNextPosition;
		}
	}

	public virtual void EndFly()
	{
		base.gameObject.SetActive(false);
	}

	private void UpdateRotationOnDirection()
	{
		// Rotates the display to the direction's angle from -up plus 90°: direction (1,0) gives 90
		// + 90 = 180°.
		Quaternion localRotation = Quaternion.Euler(0f, 0f, Quaternion.FromToRotation(-Vector3.up, m_vDirection).eulerAngles.z + 90f);
		if (m_oRotatingDisplayObject.Length > 0)
		{
			for (int i = 0; i < m_oRotatingDisplayObject.Length; i++)
			{
				m_oRotatingDisplayObject[i].transform.localRotation = localRotation;
			}
		}
		else
		{
			base.transform.localRotation = localRotation;
		}
	}

	private void InityCurvedMove()
	{
		if (m_oCurvedTween == null)
		{
			// The tween is built once and reused, easing 0..1 with a sine ease-out and passing the
			// value to UpdateCurveMove(float).
			m_oCurvedTween = new SimpleTween<float>(this, UpdateCurveMove, SimpleTweenType.EASE_OUT_SINE, 0f, 1f, 1f);
		}
		m_iCurvedRepond = 0;
		// The first arc covers 70% of the whole flight.
		m_fCurveRebondDistance = m_fMaxDistance * 0.7f;
		m_fCurveRebondDistanceStart = 0f;
		m_fRotationDuringCurveSpeed = F_CURVE_ROTATE_START_SPEED;
		m_fCurveRebondHeight = F_CURVE_REBOND_START_HEIGHT;
	}

	private void UpdateCurveMove()
	{
		float fDistanceDone = m_fMaxDistance - m_fDistanceLeft;
		// Starting a new arc: it spans 70% of the remaining distance, the spin reverses at 60% of
		// its speed and the height halves. With a maximum of 100, the arcs run 0–70, 70–91 and
		// 91–97.3, the heights are 50, 25 and 12.5, and the spin is -600, 360 and -216.
		if (fDistanceDone > m_fCurveRebondDistanceStart + m_fCurveRebondDistance)
		{
			m_fCurveRebondDistanceStart += m_fCurveRebondDistance;
			m_fCurveRebondDistance = (m_fMaxDistance - m_fCurveRebondDistanceStart) * 0.7f;
			m_fRotationDuringCurveSpeed = 0f - m_fRotationDuringCurveSpeed * 0.6f;
			m_fRotationDuringCurve = 0f;
			m_fCurveRebondHeight *= 0.5f;
		}
		float fRebondProgress = (fDistanceDone - m_fCurveRebondDistanceStart) / m_fCurveRebondDistance;
		// Turns arc progress into a triangle peaking mid-arc: progress 0.25 → 1 - |(-0.25) × 2| =
		// 0.5, and 0.5 → 1. The tween then eases it.
		m_oCurvedTween.UpdateTweenTime(1f - Mathf.Abs((fRebondProgress - 0.5f) * 2f));
		if (m_bRotationDuringBouncing)
		{
			for (int i = 0; i < m_oCurvedDisplayObject.Length; i++)
			{
				m_fRotationDuringCurve += m_fRotationDuringCurveSpeed * Time.deltaTime;
				m_oCurvedDisplayObject[i].transform.localRotation = Quaternion.Euler(0f, 0f, m_fRotationDuringCurve);
			}
		}
	}

	private void UpdateCurveMove(float fValue)
	{
		for (int i = 0; i < m_oCurvedDisplayObject.Length; i++)
		{
			// Only the y offset changes, so the display lifts perpendicular to the flight path in
			// local space.
			vDecalTemp.y = fValue * m_fCurveRebondHeight;
			m_oCurvedDisplayObject[i].transform.localPosition = m_oCurveObjectDefaultPos[i] + vDecalTemp;
		}
	}

	private void ResetCurvePos()
	{
		for (int i = 0; i < m_oCurvedDisplayObject.Length; i++)
		{
			m_oCurvedDisplayObject[i].transform.localPosition = m_oCurveObjectDefaultPos[i];
		}
	}

	private bool CheckHitOnCharacter(RaycastHit2D hitInfo)
	{
		// Characters are found on the parent of the collider that was hit, so a collider with no
		// parent is never treated as a character.
		if (hitInfo.collider.gameObject.transform.parent == null)
		{
			return false;
		}
		Character oCharacter = hitInfo.collider.gameObject.transform.parent.GetComponent<Character>();
		if (oCharacter != null)
		{
			// The first type whose flag is set and which the character matches decides the hit; a
			// false flag lets that type pass through.
			if (m_bHitVictim && oCharacter is Victim)
			{
				return HitCharacter(oCharacter, hitInfo);
			}
			if (m_bHitMonster && oCharacter is Monster)
			{
				return HitCharacter(oCharacter, hitInfo);
			}
			if (m_bHitHunter && oCharacter is Hunter)
			{
				return HitCharacter(oCharacter, hitInfo);
			}
			if (m_bHitForestCreature && oCharacter is ForestCreature)
			{
				return HitCharacter(oCharacter, hitInfo);
			}
		}
		return false;
	}

	private bool CheckHitOnObjectOnMap(RaycastHit2D hitInfo)
	{
		ObjectOnMap oObjectOnMap = hitInfo.collider.GetComponent<ObjectOnMap>();
		if (oObjectOnMap == null)
		{
			// A collider with no ObjectOnMap, such as a wall tile, is resolved by probing half a
			// unit past the hit point along the flight direction. The probe finds the grid cell
			// inside the wall, and that cell's wall object is used if its wall type is above
			// NO_WALL.
			Vector3 vInsidePosition = new Vector3(hitInfo.point.x, hitInfo.point.y) + 0.5f * m_vDirection;
			IntVector2 gridPositionFromWorldPos = GridMap.m_sGridMap.GetGridPositionFromWorldPos(vInsidePosition);
			if (GridMap.m_sGridMap.m_oWallTypeGrid[gridPositionFromWorldPos.x, gridPositionFromWorldPos.y] > WallType.NO_WALL)
			{
				oObjectOnMap = GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapWall>(gridPositionFromWorldPos);
			}
		}
		// Only objects with an ObjectOnMapFuncReceiveAttack component count as hits; any others
		// let the projectile keep flying.
		if (m_bHitDestructibleObjectOnMap && oObjectOnMap != null && oObjectOnMap.GetComponent<ObjectOnMapFuncReceiveAttack>() != null)
		{
			HitObjectOnMap(oObjectOnMap, hitInfo);
			return true;
		}
		return false;
	}

	/// <summary>
	/// The sender is saved by unique ID only while it is alive. The EffectOn is saved by its full
	/// type name plus a nested object, so that GetData can recreate the right subclass.
	/// </summary>
	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		oData["DistanceLeft"] = JToken.FromObject(m_fDistanceLeft);
		oData["Direction"] = JToken.FromObject(m_vDirection);
		oData["Speed"] = JToken.FromObject(m_fSpeed);
		oData["bBouncing"] = JToken.FromObject(m_bBouncing);
		oData["bFriendlyFire"] = JToken.FromObject(m_bFriendlyFire);
		if (IsSenderAlive())
		{
			oData["SenderAlive"] = true;
			if (m_oSender.GetComponent<Character>() != null)
			{
				oData["CharacterSender"] = JToken.FromObject(m_oSender.GetComponent<Character>().sUniqueID);
			}
			if (m_oSender.GetComponent<ObjectOnMap>() != null)
			{
				oData["ObjectOnMapSender"] = JToken.FromObject(m_oSender.GetComponent<ObjectOnMap>().m_sUniqueID);
			}
		}
		else
		{
			oData["SenderAlive"] = false;
		}
		oData["EffectOnName"] = m_oEffectOn.GetType().FullName;
		JObject oEffectOnData = new JObject();
		oData.Add("EffectOn", oEffectOnData);
		m_oEffectOn.AddData(oEffectOnData);
	}

	/// <summary>
	/// Sender references are parked as temporary tokens here and filled in later by ResolveRef. The
	/// maximum distance is not saved, so the resumed flight uses the distance left.
	/// </summary>
	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		oData.GetDataVerif("DistanceLeft", ref m_fDistanceLeft);
		oData.GetDataVerif("Direction", ref m_vDirection);
		oData.GetDataVerif("Speed", ref m_fSpeed);
		oData.GetDataVerif("bBouncing", ref m_bBouncing);
		oData.GetDataVerif("bFriendlyFire", ref m_bFriendlyFire);
		bool bSenderAlive = false;
		oData.GetDataVerif("SenderAlive", ref bSenderAlive);
		if (bSenderAlive)
		{
			Character.m_sCharacterResolve.ReadRefTokenTemp(this, oData, "CharacterSender");
			ObjectOnMap.m_sObjectOnMapResolve.ReadRefTokenTemp(this, oData, "ObjectOnMapSender");
		}
		string sScriptName = null;
		oData.GetDataVerif("EffectOnName", ref sScriptName);
		m_oEffectOn = MonoExt.GetInstanceFromTypeName<EffectOn>(sScriptName);
		m_oEffectOn.GetData(oData["EffectOn"] as JObject);
	}

	public override void ResolveRef()
	{
		base.ResolveRef();
		Character.m_sCharacterResolve.ResolveOnObject(this, "CharacterSender", ref m_oSenderCharacter);
		ObjectOnMap.m_sObjectOnMapResolve.ResolveOnObject(this, "ObjectOnMapSender", ref m_oSenderObjectOnMap);
	}

	public override void AfterAllObjectOnMapLoad()
	{
		base.AfterAllObjectOnMapLoad();
		if (m_oSenderCharacter != null)
		{
			LinkSender(m_oSenderCharacter.gameObject);
		}
		if (m_oSenderObjectOnMap != null)
		{
			LinkSender(m_oSenderObjectOnMap.gameObject);
		}
		// Throw relinks the same sender, unsubscribing and subscribing again rather than doubling
		// the callbacks. The curve arcs restart over the remaining distance.
		Throw(m_oSender, base.transform.position, m_vDirection, m_fDistanceLeft, m_fSpeed, m_oEffectOn, m_bFriendlyFire);
	}

	public virtual bool HitCharacter(Character oCharac, RaycastHit2D hitInfo)
	{
		// The sender is never hit. With friendly fire off, a character the sender's AI counts as a
		// friend returns false, so the flight goes on to the map-object check.
		if (oCharac.gameObject != m_oSender && (m_bFriendlyFire || !(m_oSenderCharacter != null) || !m_oSenderCharacter.m_oCharaterAI.IsFriendCharacter(oCharac)))
		{
			m_oEffectOn.EffectOnCharacter(m_oSender, oCharac);
			base.gameObject.SetActive(false);
			return true;
		}
		return false;
	}

	public virtual void HitObjectOnMap(ObjectOnMap oObjectOnMap, RaycastHit2D hitInfo)
	{
		if (oObjectOnMap.gameObject != m_oSender)
		{
			// With bounce on, the projectile stays active so that RefreshMove can reflect it.
			m_oEffectOn.EffectOnObjectOnMap(m_oSender, oObjectOnMap);
			if (!m_bBounce)
			{
				base.gameObject.SetActive(false);
			}
		}
	}

	public virtual void HitGround(Vector3 vPosition)
	{
		m_oEffectOn.EffectOnTile(m_oSender, vPosition);
		base.gameObject.SetActive(false);
	}

	public bool IsSenderAlive()
	{
		return m_oSender != null && m_oSender.activeInHierarchy;
	}

	public void UnlinkSender()
	{
		if (m_oSender != null)
		{
			// The bool conversion uses Unity's object check, so a destroyed character is treated
			// as absent.
			if ((bool)m_oSenderCharacter)
			{
				m_oSenderCharacter.m_oCharacterVital.m_oCallBacks.m_oOnDie -= OnSenderDie;
				m_oSenderCharacter = null;
			}
			if (m_oSenderObjectOnMap != null)
			{
				m_oSenderObjectOnMap.m_oCallbackOnDisable -= OnSenderDisable;
				m_oSenderObjectOnMap = null;
			}
		}
		m_oSender = null;
	}

	public void LinkSender(GameObject oSender)
	{
		if (m_oSender != null)
		{
			UnlinkSender();
		}
		m_oSender = oSender;
		if (m_oSender != null)
		{
			// A Character is preferred; ObjectOnMap is looked up only when there is none, so at
			// most one callback is subscribed.
			m_oSenderCharacter = oSender.GetComponent<Character>();
			if (m_oSenderCharacter == null)
			{
				m_oSenderObjectOnMap = oSender.GetComponent<ObjectOnMap>();
			}
			if (m_oSenderCharacter != null)
			{
				m_oSenderCharacter.m_oCharacterVital.m_oCallBacks.m_oOnDie += OnSenderDie;
			}
			if (m_oSenderObjectOnMap != null)
			{
				m_oSenderObjectOnMap.m_oCallbackOnDisable += OnSenderDisable;
			}
		}
	}

	public void OnSenderDie()
	{
		// After unlinking, the former sender's object is no longer skipped by hit tests, and
		// effects receive a null sender.
		UnlinkSender();
	}

	public void OnSenderDisable(ObjectOnMap oObjectOnMap)
	{
		UnlinkSender();
	}
}
