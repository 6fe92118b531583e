/*
 * Turret that fires projectiles at characters inside its circular trigger zone while its refill
 * component still holds ammunition. Zone enter and leave events and pathfinding topology changes,
 * subscribed once building finishes, keep m_oCharacterInTheZone current. Entering, refilling,
 * topology changes and load completion each try to start the Shooting coroutine, whose
 * m_bInShootingLoop guard keeps a single loop running. Each shot goes to the nearest character
 * whose family matches the targeted mask, turns the head sprite toward it and consumes resource.
 * The target list and remaining cooldown are saved by unique ID and re-resolved on load.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

public class ObjectOnMapTurretProjectile : ObjectOnMapBuildGround
{
    private ObjectOnMapFuncRefill m_oRefill;
    private ObjectOnMapFuncCircularZoneTrigger m_oObjectOnMapFuncCircularZoneTrigger;

    /// <summary>
    /// Characters reported inside the zone, in entry order; the closest matching one is picked
    /// again for every shot.
    /// </summary>
    private List<Character> m_oCharacterInTheZone = new List<Character>();
    /// <summary>
    /// Set while a Shooting loop runs, so further starts return at once.
    /// </summary>
    private bool m_bInShootingLoop = false;       
    /// <summary>
    /// Cooldown before the next shot. Each shot adds m_fShootingDeltaTime to it, so time overspent
    /// in one frame carries into the next wait.
    /// </summary>
    private float m_fShootingDeltaTimeLeft = 0f;  
    public GameObject m_oFirePos;
    public GameObject[] m_oHeadOrientationList;
    public GameObject m_oHeadActiveOrientationList;
 

    public SoundName m_oSoundSpit = SoundName.TURRET_SPIT;
    /// <summary>
    /// Bit mask matched against each character's family with a bitwise AND.
    /// </summary>
    public CharacterFamily m_oCharacterFamillyTargeted = CharacterFamily.ALL_ENNEMIE;
	public float m_fShootingDeltaTime = 2;
    public float m_fProjectilSpeed = 50;

    /// <summary>
    /// Editor-only view: draws a magenta line from the turret to each tracked character.
    /// </summary>
    public void OnDrawGizmos()
    {
        foreach(Character oCharacter in m_oCharacterInTheZone) {
            if (oCharacter != null) {
                Gizmos.color = Color.magenta;
                Gizmos.DrawLine(transform.position, oCharacter.transform.position);  
            }         
        }
    }

    public override void OnEnable()
    {
        base.OnEnable();

        // Components are fetched on every enable; OnDisable relies on both being present.
        m_oRefill = GetComponent<ObjectOnMapFuncRefill>();
        m_oObjectOnMapFuncCircularZoneTrigger = GetComponent<ObjectOnMapFuncCircularZoneTrigger>();

        Error.Assert(m_oRefill != null);
        m_oRefill.m_oRefillcallBack += Refill;

        m_bInShootingLoop = false;
        // Starts with a full cooldown, so the first shot after enabling comes m_fShootingDeltaTime
        // seconds (2 by default) after a target appears; GetData may overwrite this value.
        m_fShootingDeltaTimeLeft = m_fShootingDeltaTime;

    }

    public override void OnDisable()
    {
        base.OnDisable();

        m_oObjectOnMapFuncCircularZoneTrigger.m_oCharacterEnterZone -= EnterZone;
        m_oObjectOnMapFuncCircularZoneTrigger.m_oCharacterLeaveZone -= LeaveZone;

        PathFindManager.m_oOnPathfindTopologieChange -= MapChangedTargetUpdate;

        m_oRefill.m_oRefillcallBack -= Refill;

        m_oCharacterInTheZone.Clear();
    }

    public override void OnBuildFinished()
    {
        base.OnBuildFinished();

        // Zone and topology listeners are attached only after construction, so an unfinished
        // building tracks no targets; OnDisable detaches them.
        m_oObjectOnMapFuncCircularZoneTrigger.m_oCharacterEnterZone += EnterZone;
        m_oObjectOnMapFuncCircularZoneTrigger.m_oCharacterLeaveZone += LeaveZone;

        PathFindManager.m_oOnPathfindTopologieChange += MapChangedTargetUpdate;
    }

    public void EnterZone(Character oCharacter, int iX, int iy)
    {
        m_oCharacterInTheZone.Add(oCharacter);
        // Started on every entry; it returns immediately if a loop is already running.
        StartCoroutine(Shooting());
    }

    public void LeaveZone(Character oCharacter, int iX, int iy)
    {
        m_oCharacterInTheZone.Remove(oCharacter);
    }

    private void Refill()
    {
        // Refill restarts shooting because the loop exits when the resource runs out.
        StartCoroutine(Shooting());
    }

    private IEnumerator Shooting()
    {
        if (!m_bInShootingLoop)
        {
            m_bInShootingLoop = true;

            // The loop ends when the zone empties or ammunition runs out; a later entry, refill or
            // topology change starts it again.
            while (m_oCharacterInTheZone.Count > 0 && !m_oRefill.IsEmpty())
            {
                Character oTargetedCharacter = GetClosestCharacterTargeted();

                // A target that was deactivated without a leave event is dropped from the list and
                // skipped for this round.
                if (oTargetedCharacter != null && !oTargetedCharacter.gameObject.activeInHierarchy) {
                    Debug.Log ("SAFETY! Found " + oTargetedCharacter.gameObject + " to be disabled - removing from target list");
                    LeaveZone(oTargetedCharacter, 0, 0);
                    oTargetedCharacter = null;
                }
                
				// The cooldown is drained in per-frame steps before firing, and drained again
				// after the shot.
				while (m_fShootingDeltaTimeLeft > 0)
                {
                    m_fShootingDeltaTimeLeft -= Time.deltaTime;
					yield return null;
                }
				
                // No shot when the function is inactive or no character matches the family mask;
                // the loop then waits a frame and checks again.
                if (m_bIsFunctionActive && oTargetedCharacter != null)
                {
					ThrowProjectile(oTargetedCharacter);
                    SoundManager.m_sSoundManager.PlayGameSound(m_oSoundSpit, gameObject);
                    m_fShootingDeltaTimeLeft += m_fShootingDeltaTime;
                    UpdateHeadPosition(oTargetedCharacter.transform.position);
                    AnimateHeadPosition();
                }
                else
                {
                    yield return null;
                }
				while (m_fShootingDeltaTimeLeft > 0)
                {
                    m_fShootingDeltaTimeLeft -= Time.deltaTime;
					yield return null;
                }
                yield return null;
            }
            m_bInShootingLoop = false;
        }
    }

    /// <summary>
    /// Returns null when no tracked character matches the mask. Distances are squared and measured
    /// in the XY plane only, through the Vector2 cast.
    /// </summary>
    private Character GetClosestCharacterTargeted()
    {
        float fMinDistance = float.MaxValue;
        Character oTargetedCharacter = null;
        Vector3 vcenterPosition = GetCenterWorldPos();

        foreach (Character oCharacter in m_oCharacterInTheZone)
        {
            if ((oCharacter.m_eCharacterFamily & m_oCharacterFamillyTargeted) != 0)
            {
                float fsqrDist = ((Vector2)(oCharacter.transform.position - vcenterPosition)).sqrMagnitude;
                if (fsqrDist < fMinDistance)
                {
                    oTargetedCharacter = oCharacter;
                    fMinDistance = fsqrDist;
                }
            }
        }
        return oTargetedCharacter;
    }

    public void ThrowProjectile(Character oCharacter)
    {
        // Projectile range is the zone radius plus two cell widths.
        float fMaxRadius = m_oObjectOnMapFuncCircularZoneTrigger.m_fRange + GridMap.m_sGridMap.m_fCellWidth * 2;
        // Takes a pooled projectile; the direction is the unnormalized offset to the target at the
        // moment of firing, and the refill's reload type is passed along.
        ProjectileWeapon oProjectile = ObjectOnMapManager.m_sObjectOnMapManager.GetFreeGameObject((int)ObjectOnMapType.PROJECTILE_WEAPON).GetComponent<ProjectileWeapon>();

        Vector3 vFirePos = GetTurretFirePos();
        Vector3 vDir = oCharacter.transform.position - vFirePos;

        oProjectile.Throw(gameObject, vFirePos, vDir, m_oRefill.m_oTypeReload, fMaxRadius, m_fProjectilSpeed, false);

        m_oRefill.ConsumeResource();
    }

    private Vector3 GetTurretFirePos()
    {
        return GetCenterWorldPos();
    }

    // Update the head orientation
    private void UpdateHeadPosition(Vector3 vTarget)
    {
        Vector3 vTurretCenter = GetTurretFirePos();
        // The signed angle from the target direction to world up around Z lies between -180 and
        // 180. Adding 180 moves it to 0–360, and adding 22.5 shifts the sector borders. For
        // example, 30 becomes 232.5; 232.5/45 ≈ 5.17 rounds to 5. The modulo wraps indices at or
        // past the list length back to the start.
        float fAngle = Vector3.SignedAngle(vTarget - vTurretCenter, Vector3.up, Vector3.forward);
        fAngle += 180f;// -1d SignedAngle problem UP DOWN problem
        fAngle += 22.5f;

        // All heads are hidden first so exactly one orientation is visible.
        foreach (GameObject oHeadOrientation in m_oHeadOrientationList) {
            oHeadOrientation.SetActive(false);
        }
        m_oHeadActiveOrientationList = m_oHeadOrientationList[Mathf.RoundToInt(fAngle / 45f) % m_oHeadOrientationList.Length];
        m_oHeadActiveOrientationList.SetActive(true);
    }

    private void AnimateHeadPosition()
    {
        // Replays the appear animation on every animated child of the chosen head.
        Object2DAnimate[] oAnims = m_oHeadActiveOrientationList.GetComponentsInChildren<Object2DAnimate>();
        foreach (Object2DAnimate oAnim in oAnims)
        {
            oAnim.AppearAnim();
        }
    }

    public void MapChangedTargetUpdate()
    {
        // The trigger recomputes its contents and the list is rebuilt from them, replacing what
        // enter and leave events had tracked.
        m_oObjectOnMapFuncCircularZoneTrigger.RefreshExistingElement();
        m_oCharacterInTheZone.Clear();
        HashSet<Character> oCharacterList = m_oObjectOnMapFuncCircularZoneTrigger.GetCharacterInside();
        foreach (Character oCharacter in oCharacterList)
        {
            m_oCharacterInTheZone.Add(oCharacter);
        }
        if (m_oCharacterInTheZone.Count > 0)
        {
            StartCoroutine(Shooting());
        }
    }

    public override void AddData(JObject oData)
    {
        base.AddData(oData);
        oData["m_oCharacterFamillyTargeted"] = JToken.FromObject(m_oCharacterFamillyTargeted);
        // The remaining cooldown is saved so a reload keeps the shot timer.
        oData["m_fShootingDeltaTimeLeft"] = m_fShootingDeltaTimeLeft;
        JArray oCharacterArray = new JArray();
        oData.Add("oCharacterList", oCharacterArray);
        foreach (Character oCharacter in m_oCharacterInTheZone)
        {
            JObject oId = new JObject();
            // Characters are stored by unique ID instead of object reference.
            oId["oCharacter"] = oCharacter.sUniqueID;
            oCharacterArray.Add(oId);
        }
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);
        oData.GetDataVerif("m_oCharacterFamillyTargeted", ref m_oCharacterFamillyTargeted);
        oData.GetDataVerif("m_fShootingDeltaTimeLeft", ref m_fShootingDeltaTimeLeft);

        m_oCharacterInTheZone.Clear();
        JToken oCharacterListJson;
        // A missing oCharacterList key leaves the list empty.
        if (oData.TryGetValue("oCharacterList", out oCharacterListJson))
        {
            JArray oCharacterArray = oData["oCharacterList"] as JArray;
            for (int nCptCharacter = 0; nCptCharacter < oCharacterArray.Count; nCptCharacter++)
            {
                JObject oCharacterJson = (oCharacterArray[nCptCharacter]) as JObject;
                // IDs are only registered here as pending references; ResolveRef turns them back
                // into characters.
                Character.m_sCharacterResolve.ReadRefTokenTemp(this, oCharacterJson, "oCharacter");
            }
        }
    }

    public override void ResolveRef()
    {
        // Fills m_oCharacterInTheZone from the pending oCharacter references.
        Character.m_sCharacterResolve.ResolveList(this, "oCharacter", ref m_oCharacterInTheZone);
    }

    public override void AfterAllObjectOnMapLoad()
    {
        base.AfterAllObjectOnMapLoad();

        // Restarts shooting when restored targets exist, since a running coroutine is not part of
        // the saved data.
        if (m_oCharacterInTheZone.Count > 0)
        {
            StartCoroutine(Shooting());
        }
    }

}
