using UnityEngine;


public class TombstonePanel : InGamePanel
{
	public TMPro.TextMeshProUGUI m_oDescText; // The description
	public TMPro.TextMeshProUGUI m_oMonsterNameText; // The name of the monster
	public GameObject m_oMonsterNameObject; // The object containing the name
	public CraftListGUI m_oEviliumCostUI; // The cost in Evilium to resurect or take loot out of a tombstone
	public tk2dSprite m_oMonsterImage; // The image of the monster using for resurection
	public GUIFollowIngame m_oGUIFollowIngame; // The following ingame

	public static TombstonePanel m_sTombstonePanel;
	private CraftList m_oAffordCraft;

	public ToolExt.SimpleCallBack m_oTombstoneConfirm; // The callback wght the tombstone is confirmed

	public void Awake()
	{
		m_sTombstonePanel = this;
	}

    private void OnDestroy()
    {
        m_sTombstonePanel = null;
    }

    public override void OnEnable()
    {
		base.OnEnable();

		// The panel starts hidden on each enable, which also drops any stale confirm callback.
		Hide();
    }
	
	public override void OnDisable()
  	{
		base.OnDisable();
	}

	// Display the tombstone menu in resurection mode
	public void ShowCharacterTombstone(int iEviliumCost, int otk2dSpriteIDCharacterHead, string sCharacterName)
	{
		// Show runs first, so the callback must be assigned after these calls.
		Show();
		MakeCraftList(iEviliumCost);
		m_oDescText.text = ScriptLocalization.CEMETARY_REVIVE_TITLE;
		m_oMonsterNameText.text = sCharacterName;
		m_oEviliumCostUI.SetList(m_oAffordCraft, true, (CraftListGUI.DisplayType.NAME|CraftListGUI.DisplayType.ICON));
		m_oMonsterNameObject.SetActive(true);
		m_oMonsterImage.gameObject.SetActive(true);
		m_oMonsterImage.SetSprite(otk2dSpriteIDCharacterHead);
	}

	//Display the tombstone menu in take ientity inside mode
	public void ShowLootTombstone(int iEviliumCost)
	{
		Show();
		MakeCraftList(iEviliumCost);
		m_oDescText.text = ScriptLocalization.CEMETARY_NORMAL_TITLE;
		m_oMonsterNameText.text = string.Empty;
		m_oEviliumCostUI.SetList(m_oAffordCraft, true, (CraftListGUI.DisplayType.NAME|CraftListGUI.DisplayType.ICON));
		m_oMonsterNameObject.SetActive(false);
		m_oMonsterImage.gameObject.SetActive(false);
	}

	private void MakeCraftList(int iCost)
	{
		m_oAffordCraft = new CraftList();
		m_oAffordCraft.Add(ObjectOnMapType.EVILIUM, iCost);
	}

	// Show the tombstone menu
	public override void Show()
	{
		base.Show();
	}
	
	// Hide the tombstone menu
	public override void Hide()
	{
		base.Hide();

		// Hiding clears the confirm callback so a later confirm cannot fire an old action.
		m_oTombstoneConfirm = null;
	}

	// Callback on the confirmation of the confirm button
	public void OnConfirm()
	{
		// Confirmation fires only when the Evilium cost is affordable and a callback is set; the
		// cost is not spent here.
		if(Inventory.m_sInventory.CanAfford(m_oAffordCraft) && m_oTombstoneConfirm != null)
		{
			m_oTombstoneConfirm();
		}
	}
}
