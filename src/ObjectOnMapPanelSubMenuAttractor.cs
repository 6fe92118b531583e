/*
 * Attractor sub-menu, shown only for finished buildings that carry both a room-attract component
 * and a square-zone trap. It shows how many characters the room attracts and steps that number up
 * or down, copying it to the trap's trigger count. The arrows are hidden at the limits.
 */
using UnityEngine;
using TMPro;

public class ObjectOnMapPanelSubMenuAttractor : ObjectOnMapPanelSubMenu 
{
  private ObjectOnMapFuncRoomTriggerAttract m_oObjectOnMapFuncRoomTriggerAttract;
  private ObjectOnMapFuncSquareZoneTriggerTrap m_ObjectOnMapFuncSquareZoneTriggerTrap;

  public GameObject m_oArrowLeft;
  public GameObject m_oArrowRight;
  public TextMeshProUGUI m_oNumberAttract;

  public override bool IsActiveObjectOnMap(ObjectOnMap oObjectOnMap)
  {
    return oObjectOnMap.GetComponent<ObjectOnMapFuncRoomTriggerAttract>() != null 
        && oObjectOnMap.GetComponent<ObjectOnMapFuncSquareZoneTriggerTrap>() != null
        && oObjectOnMap is ObjectOnMapBuild && (oObjectOnMap as ObjectOnMapBuild).IsBuildFinish();
  }

  public override void SetObjectOnMap(ObjectOnMap oObjectOnMap)
  {
    base.SetObjectOnMap(oObjectOnMap);

    m_oObjectOnMapFuncRoomTriggerAttract = oObjectOnMap.GetComponent<ObjectOnMapFuncRoomTriggerAttract>();
    m_ObjectOnMapFuncSquareZoneTriggerTrap = oObjectOnMap.GetComponent<ObjectOnMapFuncSquareZoneTriggerTrap>();

    RefreshNumberAttract();
  }

  private void AddAttract()
  {
    m_oObjectOnMapFuncRoomTriggerAttract.SetAttractNb(m_oObjectOnMapFuncRoomTriggerAttract.m_iCurrentNbCharacterAttracted + 1);
    // Copies the value read back after SetAttractNb, so the trap gets whatever SetAttractNb
    // stored, not simply the old count plus one.
    m_ObjectOnMapFuncSquareZoneTriggerTrap.SetNbCharacterToTrigger(m_oObjectOnMapFuncRoomTriggerAttract.m_iCurrentNbCharacterAttracted);
    RefreshNumberAttract();
  }
  private void SubAttract()
  {
    m_oObjectOnMapFuncRoomTriggerAttract.SetAttractNb(m_oObjectOnMapFuncRoomTriggerAttract.m_iCurrentNbCharacterAttracted - 1);
    m_ObjectOnMapFuncSquareZoneTriggerTrap.SetNbCharacterToTrigger(m_oObjectOnMapFuncRoomTriggerAttract.m_iCurrentNbCharacterAttracted);
    RefreshNumberAttract();
  }

  private void RefreshNumberAttract()
  {
    m_oNumberAttract.text = m_oObjectOnMapFuncRoomTriggerAttract.m_iCurrentNbCharacterAttracted.ToString();

    // The right arrow hides only when the count equals the maximum, and the left arrow hides at 1
    // or below; with a count of 1 and a maximum of 3, only the right arrow shows.
    m_oArrowRight.gameObject.SetActive(m_oObjectOnMapFuncRoomTriggerAttract.m_iCurrentNbCharacterAttracted != m_oObjectOnMapFuncRoomTriggerAttract.m_iMaxCharacterAttracted);
    m_oArrowLeft.gameObject.SetActive( m_oObjectOnMapFuncRoomTriggerAttract.m_iCurrentNbCharacterAttracted > 1);
  }
}
