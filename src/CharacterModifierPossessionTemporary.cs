/// <summary>
/// Swaps who controls the character while active. If the source is controlled, the character is
/// taken under control, its current task is stopped and its attack target is cleared; otherwise
/// control is released. RemoveModifier does the opposite. m_bSourceIsControlled defaults to true.
/// </summary>
public abstract class CharacterModifierPossessionTemporary : CharacterModifierTemporary
{
	private bool m_bSourceIsControlled = true;

	public CharacterModifierPossessionTemporary()
	{
	}

	public CharacterModifierPossessionTemporary(bool bSourceIsControlled, float fDuration)
		: base(fDuration)
	{
		m_bSourceIsControlled = bSourceIsControlled;
	}

	public override void AddModifier()
	{
		base.AddModifier();
		if (m_bSourceIsControlled)
		{
			m_oCharacter.m_oCharaterAI.TakeControl(false);
			m_oCharacter.m_oCharaterAI.m_oTaskPool.StopCurrentTask();
			m_oCharacter.m_oCharaterAI.ClearAtttackTarget();
		}
		else
		{
			m_oCharacter.m_oCharaterAI.ReleaseControl(false);
		}
	}

	public override void RemoveModifier()
	{
		base.RemoveModifier();
		if (m_bSourceIsControlled)
		{
			m_oCharacter.m_oCharaterAI.ReleaseControl(false);
			return;
		}
		m_oCharacter.m_oCharaterAI.TakeControl(false);
		m_oCharacter.m_oCharaterAI.m_oTaskPool.StopCurrentTask();
		m_oCharacter.m_oCharaterAI.ClearAtttackTarget();
	}
}
