using Xunit;

// Utilities seen through the game classes that use them.
public class UtilGameTests
{
	// The weapon table configures its hit effect by field name: a number, a factor, and the
	// character types the factor applies to, written as one comma-separated string.
	[Fact]
	public void WeaponRowConfiguresItsEffectByFieldName()
	{
		weaponRow oRow = weaponBase.Instance.Rows[ObjectOnMapType.WOOD_STAKE];
		EffectOn oEffect = MonoExt.GetInstanceFromType<EffectOn>(oRow._EffetcOn1);
		Param.SetParam(ref oEffect, oRow._EffectOn1Param);

		EffectOn_Hit oHit = Assert.IsType<EffectOn_Hit>(oEffect);
		Assert.Equal(30f, oHit.m_fHit);
		Assert.Equal(2f, oHit.m_fFactorCharacterType);
		Assert.Equal(new[] { CharacterType.VAMPIRE_DRACULA, CharacterType.NOSFERATUS }, oHit.m_oCharacterTypeListInfluceByFactor);
	}
}
