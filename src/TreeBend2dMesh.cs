/*
 * Bends a four-vertex quad mesh over time so a 2D tree sways, recoils from hits and attacks,
 * squashes and trembles. RefreshVertex caches the rest positions of the two bottom corners (0, 1)
 * and the two top corners (2, 3). RefreshMeshAnim then sets the moved vertices from those rests on
 * each call, choosing the hit/attack offset first, then squash, and otherwise the idle sway with
 * optional jitter. The tween callbacks and the trembling coroutine only write fields that
 * RefreshMeshAnim reads later. Visibility callbacks put the tree in TreeBend2DMeshManager's list,
 * and that manager's Update is what calls RefreshMeshAnim.
 */
using UnityEngine;
using System.Collections;

public class TreeBend2DMesh : MonoBehaviour
{
	/// <summary>
	/// These are the peak idle sway offsets in mesh units. The top edge moves up to half of each
	/// value either way, because the cursor is re-centred to [-0.5, 0.5].
	/// </summary>
	const float F_BALANCING_WIDTH = 7.0f;
	const float F_BALANCING_HEIGHT = 3.0f;

	Mesh m_oMesh;

	Vector3 VertexUpLeftOrigin;
	Vector3 VertexUpRightOrigin;
	Vector3 VertexDownLeftOrigin;
	Vector3 VertexDownRightOrigin;
	/// <summary>
	/// Half the rest width of the top edge. Squash moves each side inward by this amount times (1 -
	/// m_fSqueesh).
	/// </summary>
	float m_fOriginHalfWidth;

	/// <summary>
	/// Working copy that is written back to the mesh on each refresh. Mesh.vertices returns a copy,
	/// so edits must be made in this array and then reassigned.
	/// </summary>
	Vector3[] m_vertices;

	Balancing m_oScaleBalancing = new Balancing ();

	const float F_REFRESH_DURATION_MAX = 0.2f;
	const float F_REFRESH_DURATION_MIN = 0.04f;
	const float F_REFRESH_DURATION_MIDDLE = 0.12f;

	const float F_REFRESH_CAMERA_MAX_ORTHOSIZE = 1200;
	const float F_REFRESH_CAMERA_MIN_ORTHOSIZE = 200;


	/// <summary>
	/// A random start phase and speed keep neighbouring trees out of step. With speed clamped to
	/// [0.1, 0.5], one sweep from 0 to 1 takes 2 to 10 units of the delta passed in.
	/// </summary>
	void Awake ()
	{
		RefreshVertex ();

		m_oScaleBalancing.fProgression = Random.value;
		m_oScaleBalancing.fSpeed = Mathf.Clamp (Random.value, 0.1f, 0.5f);

	}

	/// <summary>
	/// Clears both trembling flags so a re-enabled tree starts still; StartTremble has to be called
	/// again.
	/// </summary>
	void OnEnable ()
	{
		m_bTrembling = false;
		m_bTremble = false;
	}

	void OnDestroy ()
	{
		// The per-object instance made by reading MeshFilter.mesh is not freed along with the
		// object, so it is destroyed here.
		Destroy (m_oMesh);
	}

	/// <summary>
	/// Reading MeshFilter.mesh makes a per-object mesh instance, so an earlier instance the filter
	/// no longer returns is destroyed to avoid leaking one mesh per call.
	/// </summary>
	public void RefreshVertex ()
	{
		Mesh oMesh = GetComponent<MeshFilter> ().mesh;
		if (m_oMesh != null && m_oMesh != oMesh) {
			Destroy (m_oMesh);
		}

		m_oMesh = oMesh;
		m_vertices = m_oMesh.vertices;

		// The mesh must have at least four vertices. Indices 0 and 1 are taken as the bottom
		// corners and 2 and 3 as the top corners.
		VertexUpLeftOrigin = m_oMesh.vertices [2];
		VertexUpRightOrigin = m_oMesh.vertices [3];
		VertexDownLeftOrigin = m_oMesh.vertices [0];
		VertexDownRightOrigin = m_oMesh.vertices [1];
		
		m_fOriginHalfWidth = Mathf.Abs (m_vertices [2].x - m_vertices [3].x) * 0.5f;
	}

	// OnVisibilityChanged messages
	void OnBecameVisible ()
	{
		// This requires the manager's Awake to have run already, since the static is used without
		// a null check.
		TreeBend2DMeshManager.m_ManagerTree.m_oTreeListVisible.Add (this);
	}

	void OnBecameInvisible ()
	{
		// The manager sets its static to null in OnDestroy, so this guard covers trees that become
		// invisible after the manager is gone.
		if (TreeBend2DMeshManager.m_ManagerTree != null) {
			TreeBend2DMeshManager.m_ManagerTree.m_oTreeListVisible.Remove (this);
		}
	}

	const float F_HIT_PUSH = 4.0f;
	const float F_HIT_DURATION = 0.2f;

	public void RefreshMeshAnim (float fDeltaTime)
	{

		// Hit and attack share m_fHitMovement through UpdateHit and take priority over squash and
		// sway. The top edge slides sideways by the tween value and only the top-right corner
		// drops, by half of it. For example, a value of 4 shifts both top x by 4 and lowers vertex
		// 3 by 2.
		if (m_bHitMovement || m_bAttacktMovement) {
			m_vertices [2].x = VertexUpLeftOrigin.x + m_fHitMovement;
			m_vertices [3].x = VertexUpRightOrigin.x + m_fHitMovement;

			m_vertices [3].y = VertexUpRightOrigin.y - m_fHitMovement * 0.5f;
		} else if (m_bSqueesh) {
			// Squash 
			m_vertices [2].x = VertexUpLeftOrigin.x + m_fOriginHalfWidth * (1 - m_fSqueesh);
			// At m_fSqueesh 1 every corner sits at rest. At 0.5 each side moves in by half of
			// m_fOriginHalfWidth, which halves the width, and the top y is scaled to 0.75 of its
			// rest value measured from the local origin.
			m_vertices [3].x = VertexUpRightOrigin.x - m_fOriginHalfWidth * (1 - m_fSqueesh);

			m_vertices [0].x = VertexDownLeftOrigin.x + m_fOriginHalfWidth * (1 - m_fSqueesh);
			m_vertices [1].x = VertexDownRightOrigin.x - m_fOriginHalfWidth * (1 - m_fSqueesh);

			m_vertices [2].y = VertexUpLeftOrigin.y * (0.5f + 0.5f * m_fSqueesh);
			m_vertices [3].y = VertexUpRightOrigin.y * (0.5f + 0.5f * m_fSqueesh);
		} else {
			float fCursor = UpdateBalancing (m_oScaleBalancing, fDeltaTime);
			float fCursorPreCentered = fCursor - 0.5f;

			m_vertices [2].x = VertexUpLeftOrigin.x + fCursorPreCentered * F_BALANCING_WIDTH;
			m_vertices [3].x = VertexUpRightOrigin.x + fCursorPreCentered * F_BALANCING_WIDTH;
			m_vertices [2].y = VertexUpLeftOrigin.y + fCursorPreCentered * F_BALANCING_HEIGHT;
			// The two top corners move in opposite y directions, which tilts the top edge. A
			// cursor of 1 gives an offset of 0.5, so both x move +3.5, vertex 2 rises 1.5 and
			// vertex 3 drops 1.5.
			m_vertices [3].y = VertexUpRightOrigin.y - fCursorPreCentered * F_BALANCING_HEIGHT;
			if (m_bTrembling) {
				// Each offset is uniform in [-1.5, 1.5]. The same pair is added to both top
				// corners, so the top edge jitters without changing shape.
				float fRand1 = Random.value * F_TREMPBLE_AMPLITUDE - F_TREMPBLE_AMPLITUDE / 2.0f;
				float fRand2 = Random.value * F_TREMPBLE_AMPLITUDE - F_TREMPBLE_AMPLITUDE / 2.0f;
				m_vertices [2].x += fRand1;
				m_vertices [3].x += fRand1;
				m_vertices [2].y += fRand2;
				m_vertices [3].y += fRand2;
			}
		}
		// Reassigning the array is what pushes the edits into the mesh.
		m_oMesh.vertices = m_vertices;
	}

	/// <summary>
	/// Advances a ping-pong progression that bounces between 0 and 1, reversing direction when it
	/// overshoots, then eases it with Hermite so the sway slows at both ends. The Balancing object
	/// is mutated in place.
	/// </summary>
	public static float UpdateBalancing (Balancing oBalancing, float fDeltaTime)
	{

		oBalancing.fProgression += oBalancing.fSpeed * oBalancing.fDirection * fDeltaTime;
		if (oBalancing.fProgression > 1f) {
			oBalancing.fDirection = -1;
			oBalancing.fProgression = 1f;
		}
		if (oBalancing.fProgression < 0f) {
			oBalancing.fDirection = 1;
			oBalancing.fProgression = 0f;
		}

		float y = Hermite (0f, 1f, oBalancing.fProgression);
		y = Mathf.Min (Mathf.Max (y, 0), 1f);

		return y;
	}

	public static float Hermite (float start, float end, float value)
	{
		// The smoothstep 3v² - 2v³ is used as the lerp factor; for example, v = 0.25 gives
		// 0.15625.
		return Mathf.Lerp (start, end, value * value * (3.0f - 2.0f * value));
	}

	const float F_ATTACK_PUSH = 20f;
	const float F_ATTACK_DURATION = 0.1f;

	/// <summary>
	/// Starts a fast ping-pong recoil of up to 20 units over 0.1 s, and EndAttack clears
	/// m_bAttacktMovement when it ends. A repeat call stops and restarts the same tween.
	/// </summary>
	public void Attack ()
	{
		if (m_oAttack == null) {
			m_oAttack = new SimpleTween<float> (this, UpdateHit,
			                                   SimpleTweenType.EASE_INOUT_CUBIC, 
			                                   0f, F_ATTACK_PUSH, 
			                                   F_ATTACK_DURATION);
			m_oAttack.SetLoop (LoopType.PING_PONG, 2);
			m_oAttack.m_EndFunction += EndAttack;
		} else {
			m_oAttack.StopTween ();
		}

		m_oAttack.m_EndFunction += EndAttack;
		m_oAttack.StartTween ();
		m_bAttacktMovement = true;

	}

	SimpleTween<float> m_oAttack;
	public bool m_bAttacktMovement;

	void EndAttack ()
	{
		m_oAttack.m_EndFunction -= EndAttack;
		m_bAttacktMovement = false;

	}

	SimpleTween<float> m_oHit;
	public float m_fHitMovement = 0;
	public bool m_bHitMovement = false;
	const float F_HITWAIT = 0.17f;

	/// <summary>
	/// Starts a 4-unit ping-pong push. Unlike Attack, it has no end handler, so m_bHitMovement
	/// stays true until StopHit.
	/// </summary>
	public void Hit ()
	{

		if (m_oHit == null) {
			m_oHit = new SimpleTween<float> (this, UpdateHit,
			                                 SimpleTweenType.EASE_OUT_QUINT, 
			                                 0f, F_HIT_PUSH, 
			                                 F_HIT_DURATION);
			m_oHit.SetLoop (LoopType.PING_PONG, -1);
		} else {
			m_oHit.StopTween ();
		}

		m_oHit.StartTween ();
		m_bHitMovement = true;
	}

	void UpdateHit (float fHitPosition)
	{
		m_fHitMovement = fHitPosition;
	}

	/// <summary>
	/// Once both movement flags are false, RefreshMeshAnim no longer reads m_fHitMovement.
	/// </summary>
	public void StopHit ()
	{
		if (m_oHit != null) {
			m_oHit.StopTween ();
		}
		m_bHitMovement = false;

	}

	SimpleTween<float> m_oSqueesh;

	bool m_bSqueesh = false;
	float m_fSqueesh = 0;

	/// <summary>
	/// Eases m_fSqueesh from 1 to 0.5. No end handler is attached, so squash mode stays on until a
	/// SqueeshUp tween ends.
	/// </summary>
	public void SqueeshDown (float fFirstPhaseSqueeshDuration)
	{
		if (m_oSqueesh != null) {
			m_oSqueesh.StopTween ();
		}

		m_oSqueesh = new SimpleTween<float> (this, UpdateSqueesh,
		                                     SimpleTweenType.EASE_OUT_QUINT, 
		                                     1.0f, 0.5f, 
		                                     fFirstPhaseSqueeshDuration);
		
		m_bSqueesh = true;
		m_oSqueesh.StartTween ();
	}

	public void SqueeshUp (float fFirstPhaseSqueeshDuration)
	{
		if (m_oSqueesh != null) {
			m_oSqueesh.StopTween ();
		}

		// Springs m_fSqueesh from 0.5 back to 1 with an elastic ease; EndSqueesh then hands the
		// tree back to idle sway.
		m_oSqueesh = new SimpleTween<float> (this, UpdateSqueesh,
		                                     SimpleTweenType.EASE_OUT_ELASTIC, 
		                                     0.5f, 1f, 
		                                     fFirstPhaseSqueeshDuration);

		m_bSqueesh = true; 
		m_oSqueesh.m_EndFunction += EndSqueesh;

		m_oSqueesh.StartTween ();
	}

	void UpdateSqueesh (float fSqueesh)
	{
		m_fSqueesh = fSqueesh;
	}

	void EndSqueesh ()
	{
		m_bSqueesh = false;
		
		m_oSqueesh.m_EndFunction -= EndSqueesh;
	}

	#region TREMBLING

	const float F_TREMBLING_DURATION = 1f;
	const float F_TREMBLING_DELTA_RAND = 60f;
	const float F_TREMPBLE_AMPLITUDE = 3f;


	bool m_bTremble = false;
	bool m_bTrembling = false;

	/// <summary>
	/// The coroutine alternates a random pause of 0 to 60 s with 1 s of jitter and checks
	/// m_bTremble only between cycles. After StopTremble, one more cycle may still run.
	/// </summary>
	public void StartTremble ()
	{
		m_bTremble = true;
		StartCoroutine (Trembling ());
	}

	public void StopTremble ()
	{
		m_bTremble = false;
	}

	IEnumerator Trembling ()
	{
		while (m_bTremble) {
			yield return new WaitForSeconds (F_TREMBLING_DELTA_RAND * Random.value);
			m_bTrembling = true;
			yield return new WaitForSeconds (F_TREMBLING_DURATION);
			m_bTrembling = false;
		}
	}

	#endregion

	/// <summary>
	/// Per-tree sway state: progression in [0, 1], speed in progression per unit of delta, and
	/// direction +1 or -1.
	/// </summary>
	public class Balancing
	{

		public float fProgression;
		public float fSpeed = 1f;
		public float fDirection = 1f;
	}
}
