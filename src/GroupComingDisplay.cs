/*
 * Shows the group of characters about to arrive as a row of pooled head sprites centred on an
 * anchor, with a localised message below. Each display call first frees every pooled head, then
 * places one head per entry, spaced m_fHeadDecalWidth apart.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class GroupComingDisplay : MonoBehaviour
{
    public PoolManager m_oPoolManager;
    public GameObject m_oAnchor;
    public float m_fHeadDecalWidth = 20;

    public LocalizeEnum m_oTextMessage;

    public void DisplayVictim(CharacterType[] oVictimTypeList)
    {
        m_oPoolManager.FreeAll();
        // The first offset centres the row. With 3 types and a width of 20 it is -30 + 10 = -20,
        // so the heads sit at -20, 0 and 20.
        float fCurrentDecalWidth = -oVictimTypeList.Count() * m_fHeadDecalWidth * 0.5f + m_fHeadDecalWidth * 0.5f;

        foreach(CharacterType oVictimType in oVictimTypeList)
        {
            // Victim heads come from GetRandomHeadSpriteIDOfVictim, so calling this twice with the
            // same list can give different sprites.
            AddHead(CharacterSpawn.m_sCharacterSpawn.GetRandomHeadSpriteIDOfVictim(oVictimType), m_oAnchor.transform.position + new Vector3(fCurrentDecalWidth, 0, 0));
            fCurrentDecalWidth += m_fHeadDecalWidth;
        }

        // The message comes from the first Text found among this object's children.
        GetComponentInChildren<Text>().text = ScriptLocalization.GeTerm(m_oTextMessage);
    }
    public void DisplayHunter(CharacterType[] oHunterTypeList)
    {
        m_oPoolManager.FreeAll();
        float fCurrentDecalWidth = -oHunterTypeList.Count() * m_fHeadDecalWidth * 0.5f + m_fHeadDecalWidth * 0.5f;

        foreach (CharacterType oHunterType in oHunterTypeList)
        {
            AddHead(CharacterSpawn.m_sCharacterSpawn.GetHeadSpriteIDOfHunter(oHunterType), m_oAnchor.transform.position + new Vector3(fCurrentDecalWidth, 0, 0));
            fCurrentDecalWidth += m_fHeadDecalWidth;
        }

        GetComponentInChildren<Text>().text = ScriptLocalization.GeTerm(m_oTextMessage);
    }

    private void AddHead(int iSpriteId, Vector3 vPosition)
    {
        // Every head comes from pool index 0 of the assigned pool manager.
        GameObject oHead = m_oPoolManager.GetFreeGameObject(0);
        oHead.GetComponent<tk2dSprite>().SetSprite(iSpriteId);
        oHead.transform.position = vPosition;
    }
}
