/*
 * Stores one tombstone entry as three lists, sprite IDs, loot odds and character odds, each kept
 * by reference exactly as the constructor receives it.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class TombstoneRow {
	public List<int> _Sprite_ID 					= new List<int>();
	public List<LootProba> _LootInTomb 				= new List<LootProba>();
	public List<MonsterProba> _CharacterInTomb		= new List<MonsterProba>();
	public TombstoneRow (List<int> Sprite_ID, List<LootProba> LootInTomb, List<MonsterProba> CharacterInTomb)
	{
		_Sprite_ID = Sprite_ID;
		_LootInTomb = LootInTomb;
		_CharacterInTomb = CharacterInTomb;
	}
}
