/*
 * A monster résumé card whose input object joins the full-screen input's mask list while enabled
 * and leaves it when disabled. SetMonsterType fills the head and body sprites and the description
 * from a pooled monster of the type, and stores an index. A click passes that index to
 * InvocationPanel.SelectCV.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;
public class CharacterCV : MonoBehaviour {

	public tk2dSprite	m_oHeadSprite;
	public tk2dSprite	m_oBodySprite;
	public Text			m_oDescription;
	public Text			m_oTraits;
	
	int 					m_iCharacterIndex;
	
	void OnEnable()
	{
		Object2DInputEvent oObject2DInputEvent = GetComponent<Object2DInputEvent>();
		if(MapBuilderInteraction.m_sMapEditorInteraction != null)
		{
			MapBuilderInteraction.m_sMapEditorInteraction.m_oInputFullScreen.m_oMaskList.Add(oObject2DInputEvent);
		}
	}
	
	void OnDisable()
	{
		Object2DInputEvent oObject2DInputEvent = GetComponent<Object2DInputEvent>();
		if(MapBuilderInteraction.m_sMapEditorInteraction != null)
		{
			MapBuilderInteraction.m_sMapEditorInteraction.m_oInputFullScreen.m_oMaskList.Remove(oObject2DInputEvent);
		}
	}
	
	public void SetMonsterType(CharacterType eCharacterType, int iIndex)
	{
		// The pool index is the type value minus 1000, so type 1003 reads pool slot 3.
		Monster oCharacter = CharacterSpawn.m_sCharacterSpawn.m_oMonsterPool.AccessNextFreeGameObject((int)eCharacterType - 1000).GetComponent<Monster>();
		m_oHeadSprite.SetSprite(oCharacter.GetComponent<CharacterDisplay>().m_oHead.spriteId);
		m_oBodySprite.SetSprite(oCharacter.GetComponent<CharacterDisplay>().m_oBody.spriteId);

		StringBuilder sDescriptionBuilder = new StringBuilder();
		// A description id of 0 leaves the builder empty, so the text is cleared.
		if(oCharacter.m_oDescription != 0)
		{
			sDescriptionBuilder.AppendLine(ScriptLocalization.GeTerm(oCharacter.m_oDescription));
		}
		
		m_oDescription.text = sDescriptionBuilder.ToString();

		// The stored index is what OnClick later sends to SelectCV.
		m_iCharacterIndex = iIndex;
	}
	
	void OnClick()
	{
		InvocationPanel.m_sInvocationPanel.SelectCV(m_iCharacterIndex);
	}
}
