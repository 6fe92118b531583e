/*
 * Describes a finished evil-finger building. It binds the building's gauge and fills five labels
 * with the small and big charge usage and the effect descriptions, all read once in
 * SetObjectOnMap. StartEvilFinger hands the building to the map interaction's SwitchEvilFinger.
 */
using TMPro;

public class ObjectOnMapPanelSubMenuEvilFinger : ObjectOnMapPanelSubMenu
{
    public GaugeEvilFinger m_oEvilFinger;

    private ObjectOnMapEvilFinger m_oObjectOnMapEvilFinger;

    public TextMeshProUGUI m_oSmallTouch;

    public TextMeshProUGUI m_oBigTouch;

    public TextMeshProUGUI m_oSmallHitEnnemy;

    public TextMeshProUGUI m_oSmallHitMinion;

    public TextMeshProUGUI m_oBigHit;

	public override bool IsActiveObjectOnMap(ObjectOnMap oObjectOnMap)
	{
		return oObjectOnMap.GetComponent<ObjectOnMapEvilFinger>() != null && oObjectOnMap is ObjectOnMapBuild && (oObjectOnMap as ObjectOnMapBuild).IsBuildFinish();
	}

	public override void SetObjectOnMap(ObjectOnMap oObjectOnMap)
	{
		base.SetObjectOnMap(oObjectOnMap);
		m_oObjectOnMapEvilFinger = oObjectOnMap.GetComponent<ObjectOnMapEvilFinger>();
		m_oEvilFinger.SetEvilFinger(m_oObjectOnMapEvilFinger);
		// The "[PERCENTAGE_POWER]" placeholder is replaced by the value followed by "%", so a
		// value of 25 gives "25%".
		m_oSmallTouch.text = ScriptLocalization.EVIL_FINGER_SMALL_POWER.Replace("[PERCENTAGE_POWER]", m_oObjectOnMapEvilFinger.m_fSmall_HitchargeUsed + "%");
		m_oBigTouch.text = ScriptLocalization.EVIL_FINGER_BIG_POWER.Replace("[PERCENTAGE_POWER]", m_oObjectOnMapEvilFinger.m_fBig_HitChargedUsed + "%");
		m_oSmallHitEnnemy.text = m_oObjectOnMapEvilFinger.m_oSmallHitEffectEnnemy.GetDescription();
		m_oSmallHitMinion.text = m_oObjectOnMapEvilFinger.m_oZapEffectOn_Speed.GetDescription();
		m_oBigHit.text = m_oObjectOnMapEvilFinger.m_oBigHitEffect.GetDescription();
	}

	private void StartEvilFinger()
	{
		MapBuilderInteraction.m_sMapEditorInteraction.SwitchEvilFinger(m_oObjectOnMapEvilFinger);
	}
}
