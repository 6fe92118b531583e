using UnityEngine;

/// <summary>
/// Worker monster holding the hat, material sprite and tool objects it shows while building.
/// </summary>
public class MonsterWorker : Monster
{
    #region BuildTask

	public int	m_iWorkingHatSpriteID;
	public tk2dSprite m_oBuildingMaterial;

	public GameObject m_oApron;
	public GameObject m_oWoodAxe;
	public GameObject m_oPickAxe;

	#endregion

	public override void OnEnable()
	{
		base.OnEnable();
	}
}
