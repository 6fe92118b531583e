using System.Linq;
using Xunit;
using Xunit.Abstractions;
public class TmpLoot
{
	readonly ITestOutputHelper o;
	public TmpLoot(ITestOutputHelper oo) { o = oo; }
	[Fact]
	public void Print()
	{
		var types = new System.Collections.Generic.SortedSet<string>();
		foreach (var kv in CharacterDataBase.Instance.Rows)
		{
			if (!((kv.Key >= 0 && (int)kv.Key < 19) || ((int)kv.Key >= 2000 && (int)kv.Key < 2016))) continue;
			foreach (var l in kv.Value._LootPossible) foreach (var t in l.m_oCraftLoot.m_oObjectOnMapTypeValueList.Keys) types.Add("P " + t);
			foreach (var l in kv.Value._LootAlways) types.Add("A " + (ObjectOnMapType)l[1]);
			foreach (var b in new[] { kv.Value._HeadType, kv.Value._BodyType }) { types.Add("B " + b); foreach (var l in BodyDataBase.Instance.Rows[b]._Loot) types.Add("BL " + (ObjectOnMapType)l[1]); }
			types.Add("W " + kv.Value._DefaultWeapon);
		}
		o.WriteLine(string.Join("\n", types));
	}
}
