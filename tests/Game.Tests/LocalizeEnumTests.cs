using System;
using Xunit;

public class LocalizeEnumTests
{
	// LocalizeEnum's values are stable ids: the Java-style string hash of each term's name,
	// so a term keeps its id when terms are added or removed.
	[Fact]
	public void EachTermIdIsTheHashOfItsName()
	{
		foreach (LocalizeEnum e in Enum.GetValues(typeof(LocalizeEnum)))
		{
			if (e == LocalizeEnum.NO_TEXT) continue;
			int h = 0;
			foreach (char c in e.ToString()) h = unchecked(h * 31 + c);
			Assert.Equal(h, (int)e);
		}
	}
}
