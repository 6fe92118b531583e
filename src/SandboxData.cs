/// <summary>
/// The settings of a sandbox game, edited by SandboxPanel and applied by SandboxManager. The
/// initial values are those of a normal game: the 90 x 90 map, resources at 100%, two spider
/// nests, the default scenario, hunter attacks, bad events and fog of war on, no extra days, no
/// loyalty bonus and no starting items.
/// </summary>
public class SandboxData
{
	public int m_iMapWidth = 90;
	public int m_iMapHeight = 90;

	public float m_fGoldMultiplier = 1f;
	public float m_fMetalMultiplier = 1f;
	public float m_fTreeMultiplier = 1f;

	public int m_iSpiderAmount = 2;

	public ScenarioConfigType m_eScenarioConfigType = ScenarioConfigType.DEFAULT_SCENARIO;

	public bool m_bHunterAttack = true;
	public bool m_bBadEvent = true;
	public int m_iAdditionalHunterAttackNbDays = 0;
	public int m_iAdditionalBadEventNbDays = 0;

	public int m_iSandboxLoyaltyBonus = 0;

	public bool m_bFogOfWar = true;

	public CraftList m_oCraftListStart = new CraftList();
}
