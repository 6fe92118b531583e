using Newtonsoft.Json.Linq;

/// <summary>
/// The base class for all the modifier composing the gameplay of "each character"
/// </summary>
public abstract class CharacterModifier : ISaveLoad
{
	/// <summary>
	/// Called when the Modifier is added successfully to the character
	/// When override, calls it's derived class first to make sure that all the modfier are created before using them
	/// </summary>
	public virtual void AddModifier()
	{
	}

	/// <summary>
	/// Called when the Modifier is remove from the character list
	/// When override, calls it's derived class first to make sure that all the modfier are created before using them
	/// </summary>
	public virtual void RemoveModifier()
	{
	}

	/// <summary>
	/// Allow the modifier to be updated every frame when
	/// in the list of temporary modifiers for a given character
	/// </summary>
	public virtual void Update(float fDeltaTime)
	{
	}

	/// <summary>
	/// Set the character on which this modifier has been added
	/// </summary>
	public virtual void AddToCharacter(Character oCharacter)
	{
		// The character must be set before AddModifier runs, because every override reads
		// m_oCharacter to apply its effect.
		this.m_oCharacter = oCharacter;
		// Called once per add; adding the same instance twice applies its effect twice.
		this.AddModifier();
	}

	/// <summary>
	/// Called when a character stops having this modifier
	/// </summary>
	public virtual void RemoveFromCharacter()
	{
		// The effect is reverted while m_oCharacter is still set, since RemoveModifier overrides
		// dereference it.
		this.RemoveModifier();
		// Cleared after removal so a second removal finds no character.
		this.m_oCharacter = null;
	}

	/// <summary>
	/// Return a read-able string version of what the modifiers actually affects, with values updated accordingly to the modifier
	/// </summary>
	public virtual string GetInfo()
	{
		return string.Empty;
	}

	public virtual void GetData(JObject oData)
	{
	}

	public virtual void AddData(JObject oData)
	{
	}

	public Character m_oCharacter;
}
