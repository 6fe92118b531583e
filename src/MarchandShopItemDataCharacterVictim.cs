/*
 * Sells victim characters: the title adds the victim category of the template, and each bought
 * unit is placed on the map and cocooned for a fixed in-game duration instead of being initialised
 * as in the parent class.
 */
using UnityEngine;

public class MarchandShopItemDataCharacterVictim : MarchandShopItemDataCharacter
{
    public MarchandShopItemDataCharacterVictim ()
    {
    }
    public MarchandShopItemDataCharacterVictim (CharacterType oCharacterType, int iAvailable, CraftList oPrice) : base( oCharacterType,  iAvailable, oPrice)
    {
    }

    override public string GetTitle()
    {
        string sTitleVictim;
        // The title is the localised VICTIM word, the template's victim category name, then the
        // type title; the template must be a Victim.
        sTitleVictim = ScriptLocalization.VICTIM + " " + Victim.GetVictimCatName((((System.Object)m_oCharacterSold) as Victim).m_eVictimCategorie);
        return string.Format("{0} {1}", sTitleVictim, InfoManager.m_sInfoManager.GetTitle(m_oCharacterType));
    }


    override public void Buy(IntVector2 vPositionDropGoods)
    {
        // With nothing selected, no unit is placed and the template is kept, but the count update
        // still runs.
        if (m_iCountSelected > 0)
        {
            for (int i = 0; i < m_iCountSelected; i++)
            {
                Vector2 vApprox = ToolExt.GetApproxim2DRandomDirection();
                Vector3 vPositionDrop = GridMap.m_sGridMap.GetCenterCell(vPositionDropGoods) + new Vector3(vApprox.x * GridMap.m_sGridMap.m_fCellWidth, vApprox.y * GridMap.m_sGridMap.m_fCellHeight);
                // The first pass places the template itself; later passes spawn a new character at
                // the drop point.
                if (i != 0)
                    m_oCharacterSold = CharacterSpawn.m_sCharacterSpawn.SpawnCharacter(m_oCharacterType, vPositionDrop, false).GetComponent<Character>();
                m_oCharacterSold.transform.position = vPositionDrop;
                m_oCharacterSold.SetSituation(Character.CharacterSituation.ON_MAP);
                // Cocoon time is extended before the COCOON event is raised on the AI.
                m_oCharacterSold.m_oCharacterVital.m_fCocconTimeLeft += F_VICTIM_STOP_DURATION;
                m_oCharacterSold.m_oCharaterAI.ActionOnEvent(CharacterEvent.COCOON, null);
            }
            // The template was placed in the first pass, so a fresh one is fetched for the shop.
            m_oCharacterSold = CharacterSpawn.m_sCharacterSpawn.GetTempCharacter(m_oCharacterType);
        }
        UpdateCountAfterBuyOrSell();
    }

    /// <summary>
    /// Five in-game hours, converted to in-game seconds.
    /// </summary>
    static float F_VICTIM_STOP_DURATION = DayNight.HourToInGameSecond(5);
}
