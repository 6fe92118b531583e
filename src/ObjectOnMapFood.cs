/*
 * A stack of food that can spoil. While the food is perishable, out of a working fridge, not
 * smoked and not empty, a coroutine wakes every two seconds and raises m_fPerichingProgress from 0
 * toward 1. The sprite is tinted toward m_oGoBadColor as progress rises, and at 1 the quantity
 * drops to zero. Fridge changes and loading restart the coroutine through UpdatePeriching, and
 * merging stacks averages progress by quantity.
 */
using UnityEngine;
using System.Collections;
using Newtonsoft.Json.Linq;


public class ObjectOnMapFood : ObjectOnMapQuantityType {

	private const int I_FOOD_MAX_QUANTITY = 20;
	private const float F_GO_BAD_CHECK_FREQUENCY = 2.0f;

	private static Color m_oGoBadColor = new Color(70f/256f, 135f/256f, 8f/256f);

	public float m_fGoBadSpeedInHour = 10;
	private float m_fGoBadSpeed;
	public float m_fPerichingProgress = 1f;
	private bool m_bPeriching;

	public GameObject m_oFXPerishing;

	private bool m_bInFridge;
	private bool m_bSmocked;

    public float m_fGoBadColor;
	private GameSpriteColor m_oGameSpriteColor;

	public Vector3 m_vSqueeshScaleSave;
	
	public bool m_bPerichable = true;

	public ObjectOnMapFood() {
	}

	public override void OnEnable() {
		base.OnEnable();
		m_bInFridge = false;
		m_fGoBadColor = 0;
		m_fPerichingProgress = 0;
		m_oGameSpriteColor = GetComponent<GameSpriteColor>();
		SetGoBadSpeed(m_fGoBadSpeedInHour);
		m_bPeriching = false;
		UpdatePeriching();
		m_oFXPerishing = null;
		m_vSqueeshScaleSave = transform.localScale;
	}

	public override void OnDisable() {
		base.OnDisable();
		if (m_oFXPerishing != null) {
			m_oFXPerishing.SetActive(false);
			m_oFXPerishing = null;
		}
		transform.localScale = m_vSqueeshScaleSave;
	}

	public void SetGoBadSpeed(float fGoBadInHour) {
		m_fGoBadSpeedInHour = fGoBadInHour;
		// With 10 hours the rate is 1 / (10 x 20) = 0.005 per second, so adding 2 x 0.005 every
		// two seconds spoils fresh food in 200 seconds.
		m_fGoBadSpeed = 1f / (m_fGoBadSpeedInHour * I_FOOD_MAX_QUANTITY);
	}

	public void SqueeshPulse(float fScale) {
		SqueeshPulse oSqueeshPulse = GetComponent<SqueeshPulse>();
		if (oSqueeshPulse != null) {
			oSqueeshPulse.m_fScaleX = m_vSqueeshScaleSave.x + fScale;
			oSqueeshPulse.m_fScaleY = m_vSqueeshScaleSave.y + fScale;
			oSqueeshPulse.SetStartScale(m_vSqueeshScaleSave.x);
			oSqueeshPulse.Play();
		}
	}

	public void SetInFridge() {
		m_bInFridge = true;
	}

	public void TakeOutFromFridge() {
		// Restores full alpha on the base tint before perishing resumes.
		Color oColor = m_oGameSpriteColor.m_oColorMultBase;
		oColor.a = 1;
		m_oGameSpriteColor.SetMultColor(oColor);
		m_bInFridge = false;
		UpdatePeriching();
	}

	public void FridgeStopWorking() {
		m_bInFridge = false;
		UpdatePeriching();
	}

	/// <summary>
	/// No call is needed when perishing stops: the coroutine sees CanPerish false and ends on its
	/// own.
	/// </summary>
	public void FridgeStartWorking() {
		m_bInFridge = true;
	}

	private void UpdatePeriching() {
		// m_bPeriching keeps a second coroutine from starting. An inactive object starts none here
		// and relies on OnEnable.
		if (!m_bPeriching && gameObject.activeInHierarchy) {
			StartCoroutine(Periching());
		}
	}

	public bool IsPerichableType() {
		return m_bPerichable;
	}
	public bool CanPerish() {
		return IsPerichableType() && !m_bInFridge && !IsEmpty() && !m_bSmocked;
	}

	public override void AddObjectOnMapQuantity(ObjectOnMapQuantityType oObjectOnMapQuantity) {
		// Quantity-weighted average: 4 items at 0.2 merged with 6 at 0.7 give (0.8 + 4.2) / 10 =
		// 0.5.
		m_fPerichingProgress = ((m_fPerichingProgress *  m_iQuantity) + (((oObjectOnMapQuantity as ObjectOnMapFood).m_fPerichingProgress *(oObjectOnMapQuantity as ObjectOnMapFood).m_iQuantity))) / (m_iQuantity + (oObjectOnMapQuantity as ObjectOnMapFood).m_iQuantity);
		base.AddObjectOnMapQuantity(oObjectOnMapQuantity);
		UpdatePerishdisplay();
	}


	private IEnumerator Periching() {
		// Sets the running flag before waiting a frame, so a second call within that frame (OnEnable
		// then GetData on a load) starts no other coroutine.
		m_bPeriching = true;
		yield return null;
		// Conditions are checked again after each wait, since the fridge or quantity may have
		// changed meanwhile.
		while (CanPerish()) {
			yield return new WaitForSeconds(F_GO_BAD_CHECK_FREQUENCY);
			if (CanPerish()) {
				m_fPerichingProgress += F_GO_BAD_CHECK_FREQUENCY * m_fGoBadSpeed;
				m_fPerichingProgress = Mathf.Min(m_fPerichingProgress, 1);
				// Mathf.Min caps progress at exactly 1, so this equality catches full spoilage.
				if (m_fPerichingProgress == 1) {
					FXSystem.m_sFXSystem.StartFX(FXSystem.FX_TYPE.PERICHED_FOOD, gameObject.transform.position);
					m_iQuantity = 0;
					DynamicHelp.m_sDynamicHelp.m_bFoodPerished = true;
				} else {
					UpdatePerishdisplay();
				}
			}
		}
		m_bPeriching = false;
	}

	private void UpdatePerishdisplay() {
		m_oGameSpriteColor.SetMultColor(Color.Lerp(Color.white, m_oGoBadColor, m_fPerichingProgress));
	}

	public bool IsRotten() {
		// Counts as rotten past 0.7, before the food is fully spoiled.
		return m_fPerichingProgress > 0.7f;
	}

	public virtual void FoodEffect(Character oCharacter) {

	}

	public override string GetExtraInfoDesc() {
		System.Text.StringBuilder oStringBuilder = new System.Text.StringBuilder();
		oStringBuilder.Append(base.GetExtraInfoDesc());
		if (CanPerish()) {
			// (1 - progress) / (m_fGoBadSpeed x 20) equals (1 - progress) x m_fGoBadSpeedInHour.
			// At 0.5 progress with 10 hours this shows 5, truncated to whole hours.
			oStringBuilder.Append(ScriptLocalization.GUI_OBJECT_EXTRA_INFO_GO_BAD + " "  + ((int)((1 - m_fPerichingProgress) / (m_fGoBadSpeed * I_FOOD_MAX_QUANTITY))).ToString() + " " + ScriptLocalization.HOURS);
		}
		return oStringBuilder.ToString();
	}

	public override void AddData(JObject oData) {
		base.AddData(oData);
		oData["Smocked"] = m_bSmocked;
		oData["Periching"] = m_fPerichingProgress;
	}

	public override void GetData(JObject oData) {
		base.GetData(oData);
		JToken oTempToken;
		if (oData.TryGetValue("Smocked", out oTempToken)) {
			m_bSmocked = oTempToken.ToObject<bool>();
		}
		if (oData.TryGetValue("Periching", out oTempToken)) {
			m_fPerichingProgress = oTempToken.ToObject<float>();
		}
		// OnEnable reset progress to 0, so the coroutine and tint are refreshed here with the
		// loaded values.
		UpdatePeriching();
		UpdatePerishdisplay();
	}
}
