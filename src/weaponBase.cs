/*
 * Holds a fixed lookup table from map object kinds to weapon definitions. The table is filled
 * once, in the private constructor, and reached through the static Instance. Each weaponRow takes,
 * in order: a leading integer, an attack kind, a float timing list whose length follows the attack
 * kind, a main effect type with its parameters, an optional secondary effect with its parameters,
 * a second integer, an optional permanent character modifier with its parameters, and four
 * single-entry lists for impact FX, impact sound, use FX and use sound. Rows are added with
 * Dictionary.Add, so the key set is fixed when construction ends and a repeated key stops
 * construction with an exception.
 */
using System.Resources;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine.Video;

/// <summary>
/// All behaviour lives in the constructor, which is private, so the only table this class builds is
/// the one behind Instance. The constructor takes no input, so changing a weapon's data means
/// editing its Rows.Add call below and rebuilding. This type has no lookup helpers; callers go
/// straight to Rows.
/// </summary>
public class weaponBase
{
	/// <summary>
	/// Keyed by map object kind. Reading with the indexer throws KeyNotFoundException for a kind
	/// that has no row, so a caller that may pass a non-weapon kind needs TryGetValue or
	/// ContainsKey. The field is public and the dictionary is mutable, so any code holding Instance
	/// can add, replace or remove rows after construction.
	/// </summary>
	public Dictionary<ObjectOnMapType, weaponRow> Rows = new Dictionary<ObjectOnMapType, weaponRow>(comparerObjectOnMapType);
	/// <summary>
	/// Created during static initialization of the class, the first time weaponBase is touched. If
	/// an Add in the constructor throws, for example on a repeated key, the error surfaces as a
	/// TypeInitializationException, and the type stays unusable for the rest of the run.
	/// </summary>
	public static weaponBase Instance = new weaponBase();
	/// <summary>
	/// Passed to the Rows dictionary as the comparer for its ObjectOnMapType keys.
	/// </summary>
	public static EnumComparer<ObjectOnMapType> comparerObjectOnMapType = new EnumComparer<ObjectOnMapType>();
	/// <summary>
	/// Adds 30 rows. Their order does not affect lookups, but every key must be distinct. Two
	/// conventions hold in every row. When the secondary effect or character modifier type is null,
	/// the parameter list after it is empty rather than null. Impact FX is always 0 and impact
	/// sound is always FIGHT_HIT. Parameter values are strings such as "13.0" or "2", so a
	/// malformed number or a misspelled field name still compiles.
	/// </summary>
	private weaponBase()
	{
		// This key is spelled WEAPON_FORK, while the other keys have no WEAPON_ prefix, and its
		// use sound carries the same name. With a leading integer of 10 and m_fHit 13.0, it has
		// the simplest close-combat shape: a main hit effect, no secondary effect, no modifier,
		// the 0.3/1.7 timing pair and a second integer of 10.
		Rows.Add(
			ObjectOnMapType.WEAPON_FORK, new weaponRow(10,
			AttackPowerOrderType.CLOSE_COMBAT,
			new List<float>{0.3f,1.7f},
			typeof(EffectOn_Hit),
			new List<Param>{ 
				new Param("m_fHit", "13.0")
		 	},
			null,
			new List<Param>{ 
		 	},
			10,
			null,
			new List<Param>{ 
		 	},
			new List<Param>{ 
				new Param("m_iFXIndexOnImpact", "0")
		 	},
			new List<Param>{ 
				new Param("m_oSoundOnImpact", "FIGHT_HIT")
		 	},
			new List<Param>{ 
				new Param("m_WeaponFXOnUseParam", "-1")
		 	},
			new List<Param>{ 
				new Param("m_WeaponSoundOnUseParam", "WEAPON_FORK")
		 	}
		)
		);
		// WOOD_NORMAL, WOOD_EVIL, PLANK_WOOD_NORMAL, PLANK_WOOD_EVIL, CLUB and STONE_3 use
		// EffectOn_Stunned as their main effect instead of EffectOn_Hit, so they carry no m_fHit
		// value. They differ only in durability and use sound, so a shared change has to be made
		// in each row.
		Rows.Add(
			ObjectOnMapType.WOOD_NORMAL, new weaponRow(3,
			AttackPowerOrderType.CLOSE_COMBAT,
			new List<float>{0.3f,1.7f},
			typeof(EffectOn_Stunned),
			new List<Param>{ 
				new Param("m_fStunnedDuration", "1.0")
		 	},
			null,
			new List<Param>{ 
		 	},
			10,
			null,
			new List<Param>{ 
		 	},
			new List<Param>{ 
				new Param("m_iFXIndexOnImpact", "0")
		 	},
			new List<Param>{ 
				new Param("m_oSoundOnImpact", "FIGHT_HIT")
		 	},
			new List<Param>{ 
				new Param("m_WeaponFXOnUseParam", "-1")
		 	},
			new List<Param>{ 
				new Param("m_WeaponSoundOnUseParam", "WEAPON_WOOD_NORMAL")
		 	}
		)
		);
		// Matches WOOD_NORMAL above in every value, including the leading integer 3 and the 1.0
		// stun duration, except the use sound, WEAPON_WOOD_EVIL.
		Rows.Add(
			ObjectOnMapType.WOOD_EVIL, new weaponRow(3,
			AttackPowerOrderType.CLOSE_COMBAT,
			new List<float>{0.3f,1.7f},
			typeof(EffectOn_Stunned),
			new List<Param>{ 
				new Param("m_fStunnedDuration", "1.0")
		 	},
			null,
			new List<Param>{ 
		 	},
			10,
			null,
			new List<Param>{ 
		 	},
			new List<Param>{ 
				new Param("m_iFXIndexOnImpact", "0")
		 	},
			new List<Param>{ 
				new Param("m_oSoundOnImpact", "FIGHT_HIT")
		 	},
			new List<Param>{ 
				new Param("m_WeaponFXOnUseParam", "-1")
		 	},
			new List<Param>{ 
				new Param("m_WeaponSoundOnUseParam", "WEAPON_WOOD_EVIL")
		 	}
		)
		);
		// The plank rows have a leading integer of 2, the lowest in the table. The wood and CLUB
		// rows use 3 and STONE_3 uses 5. The stun block and the timing match the wood rows.
		Rows.Add(
			ObjectOnMapType.PLANK_WOOD_NORMAL, new weaponRow(2,
			AttackPowerOrderType.CLOSE_COMBAT,
			new List<float>{0.3f,1.7f},
			typeof(EffectOn_Stunned),
			new List<Param>{ 
				new Param("m_fStunnedDuration", "1.0")
		 	},
			null,
			new List<Param>{ 
		 	},
			10,
			null,
			new List<Param>{ 
		 	},
			new List<Param>{ 
				new Param("m_iFXIndexOnImpact", "0")
		 	},
			new List<Param>{ 
				new Param("m_oSoundOnImpact", "FIGHT_HIT")
		 	},
			new List<Param>{ 
				new Param("m_WeaponFXOnUseParam", "-1")
		 	},
			new List<Param>{ 
				new Param("m_WeaponSoundOnUseParam", "WEAPON_PLANK_NORMAL")
		 	}
		)
		);
		// Differs from PLANK_WOOD_NORMAL only in its use sound, WEAPON_PLANK_EVIL. The plank sound
		// names leave out the WOOD that appears in both plank keys, so a search on the key will
		// not find them.
		Rows.Add(
			ObjectOnMapType.PLANK_WOOD_EVIL, new weaponRow(2,
			AttackPowerOrderType.CLOSE_COMBAT,
			new List<float>{0.3f,1.7f},
			typeof(EffectOn_Stunned),
			new List<Param>{ 
				new Param("m_fStunnedDuration", "1.0")
		 	},
			null,
			new List<Param>{ 
		 	},
			10,
			null,
			new List<Param>{ 
		 	},
			new List<Param>{ 
				new Param("m_iFXIndexOnImpact", "0")
		 	},
			new List<Param>{ 
				new Param("m_oSoundOnImpact", "FIGHT_HIT")
		 	},
			new List<Param>{ 
				new Param("m_WeaponFXOnUseParam", "-1")
		 	},
			new List<Param>{ 
				new Param("m_WeaponSoundOnUseParam", "WEAPON_PLANK_EVIL")
		 	}
		)
		);
		// CLUB and DYNAMITE both use the sound name NO_SOUND on use instead of a weapon-specific
		// name.
		Rows.Add(
			ObjectOnMapType.CLUB, new weaponRow(3,
			AttackPowerOrderType.CLOSE_COMBAT,
			new List<float>{0.3f,1.7f},
			typeof(EffectOn_Stunned),
			new List<Param>{ 
				new Param("m_fStunnedDuration", "1.0")
		 	},
			null,
			new List<Param>{ 
		 	},
			10,
			null,
			new List<Param>{ 
		 	},
			new List<Param>{ 
				new Param("m_iFXIndexOnImpact", "0")
		 	},
			new List<Param>{ 
				new Param("m_oSoundOnImpact", "FIGHT_HIT")
		 	},
			new List<Param>{ 
				new Param("m_WeaponFXOnUseParam", "-1")
		 	},
			new List<Param>{ 
				new Param("m_WeaponSoundOnUseParam", "NO_SOUND")
		 	}
		)
		);

		// METAL_PLATE pairs a small hit with EffectOn_Bleed. The bleed block (duration, damage
		// per hit, chance) is repeated in MACHETE, KNIFE, CHAINSAW, GUN, RIFLE, SHOTGUN
		// and KNIFE_HAND, and only m_fChanceSuccess varies between 0.1, 0.2 and 0.3.
		Rows.Add(
			ObjectOnMapType.METAL_PLATE, new weaponRow(3,
			AttackPowerOrderType.CLOSE_COMBAT,
			new List<float>{0.3f,1.7f},
			typeof(EffectOn_Hit),
			new List<Param>{ 
				new Param("m_fHit", "5.0")
		 	},
			typeof(EffectOn_Bleed),
			new List<Param>{ 
				new Param("m_fDuration", "30.0"),
				new Param("m_fDamagePerHit", "1.0"),
				new Param("m_fChanceSuccess", "0.1")
		 	},
			10,
			null,
			new List<Param>{ 
		 	},
			new List<Param>{ 
				new Param("m_iFXIndexOnImpact", "0")
		 	},
			new List<Param>{ 
				new Param("m_oSoundOnImpact", "FIGHT_HIT")
		 	},
			new List<Param>{ 
				new Param("m_WeaponFXOnUseParam", "-1")
		 	},
			new List<Param>{ 
				new Param("m_WeaponSoundOnUseParam", "WEAPON_METAL_PLATE")
		 	}
		)
		);

		// STONE is the only row where EffectOn_Stunned is the secondary effect with no chance
		// value. BATON and BASEBALL_BAT give it one, 0.3 and 0.1.
		Rows.Add(
			ObjectOnMapType.STONE, new weaponRow(7,
			AttackPowerOrderType.CLOSE_COMBAT,
			new List<float>{0.3f,1.7f},
			typeof(EffectOn_Hit),
			new List<Param>{ 
				new Param("m_fHit", "3.0")
		 	},
			typeof(EffectOn_Stunned),
			new List<Param>{ 
				new Param("m_fStunnedDuration", "1.0")
		 	},
			10,
			null,
			new List<Param>{ 
		 	},
			new List<Param>{ 
				new Param("m_iFXIndexOnImpact", "0")
		 	},
			new List<Param>{ 
				new Param("m_oSoundOnImpact", "FIGHT_HIT")
		 	},
			new List<Param>{ 
				new Param("m_WeaponFXOnUseParam", "-1")
		 	},
			new List<Param>{ 
				new Param("m_WeaponSoundOnUseParam", "WEAPON_STONE")
		 	}
		)
		);
		// STONE above uses EffectOn_Hit and adds a stun as its secondary effect. STONE_3 instead
		// makes the stun its main effect and has no hit value. It reuses STONE's use sound,
		// WEAPON_STONE, and its leading integer is 5 against STONE's 7.
		Rows.Add(
			ObjectOnMapType.STONE_3, new weaponRow(5,
			AttackPowerOrderType.CLOSE_COMBAT,
			new List<float>{0.3f,1.7f},
			typeof(EffectOn_Stunned),
			new List<Param>{ 
				new Param("m_fStunnedDuration", "1.0")
		 	},
			null,
			new List<Param>{ 
		 	},
			10,
			null,
			new List<Param>{ 
		 	},
			new List<Param>{ 
				new Param("m_iFXIndexOnImpact", "0")
		 	},
			new List<Param>{ 
				new Param("m_oSoundOnImpact", "FIGHT_HIT")
		 	},
			new List<Param>{ 
				new Param("m_WeaponFXOnUseParam", "-1")
		 	},
			new List<Param>{ 
				new Param("m_WeaponSoundOnUseParam", "WEAPON_STONE")
		 	}
		)
		);

		// Has the same leading integer (120) and m_fHit (80.0) as MEDIEVAL_AXE further down.
		// MACHETE adds the bleed block with a 0.1 chance and has a second integer of 15, which no
		// other row uses. The axe instead has 30 and a walking speed modifier.
		Rows.Add(
			ObjectOnMapType.MACHETE, new weaponRow(120,
			AttackPowerOrderType.CLOSE_COMBAT,
			new List<float>{0.3f,1.7f},
			typeof(EffectOn_Hit),
			new List<Param>{ 
				new Param("m_fHit", "80.0")
		 	},
			typeof(EffectOn_Bleed),
			new List<Param>{ 
				new Param("m_fDuration", "30.0"),
				new Param("m_fDamagePerHit", "1.0"),
				new Param("m_fChanceSuccess", "0.1")
		 	},
			15,
			null,
			new List<Param>{ 
		 	},
			new List<Param>{ 
				new Param("m_iFXIndexOnImpact", "0")
		 	},
			new List<Param>{ 
				new Param("m_oSoundOnImpact", "FIGHT_HIT")
		 	},
			new List<Param>{ 
				new Param("m_WeaponFXOnUseParam", "-1")
		 	},
			new List<Param>{ 
				new Param("m_WeaponSoundOnUseParam", "WEAPON_MACHETE")
		 	}
		)
		);

		// Every CLOSE_COMBAT row has a two-value timing list. The first value is always 0.3 and the
		// second varies: 0.7 for KNIFE, 1.7 for most rows, 2.7 here, up to 4.7 for MACE and BATON.
		Rows.Add(
			ObjectOnMapType.HAMMER, new weaponRow(80,
			AttackPowerOrderType.CLOSE_COMBAT,
			new List<float>{0.3f,2.7f},
			typeof(EffectOn_Hit),
			new List<Param>{ 
				new Param("m_fHit", "90.0")
		 	},
			null,
			new List<Param>{ 
		 	},
			20,
			null,
			new List<Param>{ 
		 	},
			new List<Param>{ 
				new Param("m_iFXIndexOnImpact", "0")
		 	},
			new List<Param>{ 
				new Param("m_oSoundOnImpact", "FIGHT_HIT")
		 	},
			new List<Param>{ 
				new Param("m_WeaponFXOnUseParam", "-1")
		 	},
			new List<Param>{ 
				new Param("m_WeaponSoundOnUseParam", "WEAPON_HAMMER")
		 	}
		)
		);

		// MACE, SWORD and MEDIEVAL_AXE are the three rows with a
		// CharacterModifierAttributPermanent, and they are also the only rows whose second integer
		// is 30. MACE has the larger factor, -0.2 against -0.1 for the other two. Its m_fHit of
		// 150.0 ties CHAINSAW for the largest value after DYNAMITE's 200.0.
		Rows.Add(
			ObjectOnMapType.MACE, new weaponRow(100,
			AttackPowerOrderType.CLOSE_COMBAT,
			new List<float>{0.3f,4.7f},
			typeof(EffectOn_Hit),
			new List<Param>{ 
				new Param("m_fHit", "150.0")
		 	},
			null,
			new List<Param>{ 
		 	},
			30,
			typeof(CharacterModifierAttributPermanent),
			new List<Param>{ 
				new Param("m_fWalkingSpeedFactor", "-0.2")
		 	},
			new List<Param>{ 
				new Param("m_iFXIndexOnImpact", "0")
		 	},
			new List<Param>{ 
				new Param("m_oSoundOnImpact", "FIGHT_HIT")
		 	},
			new List<Param>{ 
				new Param("m_WeaponFXOnUseParam", "-1")
		 	},
			new List<Param>{ 
				new Param("m_WeaponSoundOnUseParam", "WEAPON_MACE")
		 	}
		)
		);

		// KNIFE, ICE_PICK, CHAINSAW and WOOD_STAKE are the close-combat rows with the short 0.7
		// second timing value. KNIFE and ICE_PICK share a leading integer of 30 and a second
		// integer of 5. KNIFE has m_fHit 40.0 plus a bleed chance of 0.1, while ICE_PICK has 30.0
		// and no bleed.
		Rows.Add(
			ObjectOnMapType.KNIFE, new weaponRow(30,
			AttackPowerOrderType.CLOSE_COMBAT,
			new List<float>{0.3f,0.7f},
			typeof(EffectOn_Hit),
			new List<Param>{ 
				new Param("m_fHit", "40.0")
		 	},
			typeof(EffectOn_Bleed),
			new List<Param>{ 
				new Param("m_fDuration", "30.0"),
				new Param("m_fDamagePerHit", "1.0"),
				new Param("m_fChanceSuccess", "0.1")
		 	},
			5,
			null,
			new List<Param>{ 
		 	},
			new List<Param>{ 
				new Param("m_iFXIndexOnImpact", "0")
		 	},
			new List<Param>{ 
				new Param("m_oSoundOnImpact", "FIGHT_HIT")
		 	},
			new List<Param>{ 
				new Param("m_WeaponFXOnUseParam", "-1")
		 	},
			new List<Param>{ 
				new Param("m_WeaponSoundOnUseParam", "WEAPON_KNIFE")
		 	}
		)
		);

		// Uses KNIFE's layout without a secondary effect, so the secondary type is null and its
		// parameter list is empty. Its use sound is WEAPON_ICE_PICK.
		Rows.Add(
			ObjectOnMapType.ICE_PICK, new weaponRow(30,
			AttackPowerOrderType.CLOSE_COMBAT,
			new List<float>{0.3f,0.7f},
			typeof(EffectOn_Hit),
			new List<Param>{ 
				new Param("m_fHit", "30.0")
		 	},
			null,
			new List<Param>{ 
		 	},
			5,
			null,
			new List<Param>{ 
		 	},
			new List<Param>{ 
				new Param("m_iFXIndexOnImpact", "0")
		 	},
			new List<Param>{ 
				new Param("m_oSoundOnImpact", "FIGHT_HIT")
		 	},
			new List<Param>{ 
				new Param("m_WeaponFXOnUseParam", "-1")
		 	},
			new List<Param>{ 
				new Param("m_WeaponSoundOnUseParam", "WEAPON_ICE_PICK")
		 	}
		)
		);

		// Pairs a low leading integer of 10 with m_fHit 150.0. Its bleed chance of 0.3 is the
		// highest used, shared only with GUN, RIFLE and SHOTGUN. Its second integer, 25, appears
		// in no other row.
		Rows.Add(
			ObjectOnMapType.CHAINSAW, new weaponRow(10,
			AttackPowerOrderType.CLOSE_COMBAT,
			new List<float>{0.3f,0.7f},
			typeof(EffectOn_Hit),
			new List<Param>{ 
				new Param("m_fHit", "150.0")
		 	},
			typeof(EffectOn_Bleed),
			new List<Param>{ 
				new Param("m_fDuration", "30.0"),
				new Param("m_fDamagePerHit", "1.0"),
				new Param("m_fChanceSuccess", "0.3")
		 	},
			25,
			null,
			new List<Param>{ 
		 	},
			new List<Param>{ 
				new Param("m_iFXIndexOnImpact", "0")
		 	},
			new List<Param>{ 
				new Param("m_oSoundOnImpact", "FIGHT_HIT")
		 	},
			new List<Param>{ 
				new Param("m_WeaponFXOnUseParam", "-1")
		 	},
			new List<Param>{ 
				new Param("m_WeaponSoundOnUseParam", "WEAPON_CHAINSAW")
		 	}
		)
		);

		// PROJECTILE rows carry a five-value timing list instead of two. The list length depends
		// on the attack kind (CLOSE_COMBAT 2, PROJECTILE 5, PROJECTILE_EXPLOD_COUNT_DOWN 7,
		// POWER_RANGE 3), so adding a value to one row without the others of its kind breaks that
		// pattern. NAILER has the highest durability in the table (400) and the lowest hit (1.0).
		Rows.Add(
			ObjectOnMapType.NAILER, new weaponRow(400,
			AttackPowerOrderType.PROJECTILE,
			new List<float>{139f,0.25f,0f,100f,150f},
			typeof(EffectOn_Hit),
			new List<Param>{ 
				new Param("m_fHit", "1.0")
		 	},
			null,
			new List<Param>{ 
		 	},
			5,
			null,
			new List<Param>{ 
		 	},
			new List<Param>{ 
				new Param("m_iFXIndexOnImpact", "0")
		 	},
			new List<Param>{ 
				new Param("m_oSoundOnImpact", "FIGHT_HIT")
		 	},
			new List<Param>{ 
				new Param("m_WeaponFXOnUseParam", "-1")
		 	},
			new List<Param>{ 
				new Param("m_WeaponSoundOnUseParam", "WEAPON_NAILER")
		 	}
		)
		);

		// GUN and RIFLE share every timing value except the third (5.5 against 2.5). The
		// rest of their lists are identical, as is SHOTGUN's except for its fourth value, 80.
		Rows.Add(
			ObjectOnMapType.GUN, new weaponRow(36,
			AttackPowerOrderType.PROJECTILE,
			new List<float>{98f,0.5f,5.5f,120f,300f},
			typeof(EffectOn_Hit),
			new List<Param>{ 
				new Param("m_fHit", "30.0")
		 	},
			typeof(EffectOn_Bleed),
			new List<Param>{ 
				new Param("m_fDuration", "30.0"),
				new Param("m_fDamagePerHit", "1.0"),
				new Param("m_fChanceSuccess", "0.3")
		 	},
			5,
			null,
			new List<Param>{ 
		 	},
			new List<Param>{ 
				new Param("m_iFXIndexOnImpact", "0")
		 	},
			new List<Param>{ 
				new Param("m_oSoundOnImpact", "FIGHT_HIT")
		 	},
			new List<Param>{ 
				new Param("m_WeaponFXOnUseParam", "-1")
		 	},
			new List<Param>{ 
				new Param("m_WeaponSoundOnUseParam", "WEAPON_GUN")
		 	}
		)
		);

		// Its second integer of 8 is unique, since the other PROJECTILE rows use 5. Compared with
		// GUN, the leading integer is 100 instead of 36 and the hit is 40.0 instead of 30.0. The
		// bleed block is identical, chance 0.3 included.
		Rows.Add(
			ObjectOnMapType.RIFLE, new weaponRow(100,
			AttackPowerOrderType.PROJECTILE,
			new List<float>{98f,0.5f,2.5f,120f,300f},
			typeof(EffectOn_Hit),
			new List<Param>{ 
				new Param("m_fHit", "40.0")
		 	},
			typeof(EffectOn_Bleed),
			new List<Param>{ 
				new Param("m_fDuration", "30.0"),
				new Param("m_fDamagePerHit", "1.0"),
				new Param("m_fChanceSuccess", "0.3")
		 	},
			8,
			null,
			new List<Param>{ 
		 	},
			new List<Param>{ 
				new Param("m_iFXIndexOnImpact", "0")
		 	},
			new List<Param>{ 
				new Param("m_oSoundOnImpact", "FIGHT_HIT")
		 	},
			new List<Param>{ 
				new Param("m_WeaponFXOnUseParam", "-1")
		 	},
			new List<Param>{ 
				new Param("m_WeaponSoundOnUseParam", "WEAPON_RIFLE")
		 	}
		)
		);

		// WOOD_STAKE and DISK add two params to EffectOn_Hit: a factor of 2.0 and a
		// comma-separated list of character type names it applies to. The names are plain strings,
		// so a renamed type does not fail to compile here.
		Rows.Add(
			ObjectOnMapType.WOOD_STAKE, new weaponRow(30,
			AttackPowerOrderType.CLOSE_COMBAT,
			new List<float>{0.3f,0.7f},
			typeof(EffectOn_Hit),
			new List<Param>{ 
				new Param("m_fHit", "30.0"),
				new Param("m_fFactorCharacterType", "2.0"),
				new Param("m_oCharacterTypeListInfluceByFactor", "VAMPIRE_DRACULA, NOSFERATUS ")
		 	},
			null,
			new List<Param>{ 
		 	},
			5,
			null,
			new List<Param>{ 
		 	},
			new List<Param>{ 
				new Param("m_iFXIndexOnImpact", "0")
		 	},
			new List<Param>{ 
				new Param("m_oSoundOnImpact", "FIGHT_HIT")
		 	},
			new List<Param>{ 
				new Param("m_WeaponFXOnUseParam", "-1")
		 	},
			new List<Param>{ 
				new Param("m_WeaponSoundOnUseParam", "WEAPON_WOOD_STAKE")
		 	}
		)
		);

		// BATON's stun lasts 5.0, not the 1.0 used by the stone, wood, plank and CLUB rows. It
		// shares the longest close-combat second timing value, 4.7, with MACE. Its main hit is
		// 5.0, the same as METAL_PLATE.
		Rows.Add(
			ObjectOnMapType.BATON, new weaponRow(90,
			AttackPowerOrderType.CLOSE_COMBAT,
			new List<float>{0.3f,4.7f},
			typeof(EffectOn_Hit),
			new List<Param>{ 
				new Param("m_fHit", "5.0")
		 	},
			typeof(EffectOn_Stunned),
			new List<Param>{ 
				new Param("m_fStunnedDuration", "5.0"),
				new Param("m_fChanceSuccess", "0.3")
		 	},
			5,
			null,
			new List<Param>{ 
		 	},
			new List<Param>{ 
				new Param("m_iFXIndexOnImpact", "0")
		 	},
			new List<Param>{ 
				new Param("m_oSoundOnImpact", "FIGHT_HIT")
		 	},
			new List<Param>{ 
				new Param("m_WeaponFXOnUseParam", "-1")
		 	},
			new List<Param>{ 
				new Param("m_WeaponSoundOnUseParam", "WEAPON_BATON")
		 	}
		)
		);

		// TORCH and DYNAMITE use EffectOn_Fire with a chance, a burning duration and an integer
		// m_iBurningHit, given without a decimal point unlike the float params.
		Rows.Add(
			ObjectOnMapType.TORCH, new weaponRow(70,
			AttackPowerOrderType.CLOSE_COMBAT,
			new List<float>{0.3f,2.7f},
			typeof(EffectOn_Hit),
			new List<Param>{ 
				new Param("m_fHit", "2.0")
		 	},
			typeof(EffectOn_Fire),
			new List<Param>{ 
				new Param("m_fChanceSuccess", "0.4"),
				new Param("m_fBurningDuration", "30.0"),
				new Param("m_iBurningHit", "2")
		 	},
			5,
			null,
			new List<Param>{ 
		 	},
			new List<Param>{ 
				new Param("m_iFXIndexOnImpact", "0")
		 	},
			new List<Param>{ 
				new Param("m_oSoundOnImpact", "FIGHT_HIT")
		 	},
			new List<Param>{ 
				new Param("m_WeaponFXOnUseParam", "-1")
		 	},
			new List<Param>{ 
				new Param("m_WeaponSoundOnUseParam", "WEAPON_TORCH")
		 	}
		)
		);
		// Has the same stun shape as BATON, a 5.0 duration plus a chance. It has a higher hit of
		// 20.0, a leading integer of 30 against BATON's 90, and the 2.7 timing value it shares
		// with HAMMER, TORCH and MEDIEVAL_AXE.
		Rows.Add(
			ObjectOnMapType.BASEBALL_BAT, new weaponRow(30,
			AttackPowerOrderType.CLOSE_COMBAT,
			new List<float>{0.3f,2.7f},
			typeof(EffectOn_Hit),
			new List<Param>{ 
				new Param("m_fHit", "20.0")
		 	},
			typeof(EffectOn_Stunned),
			new List<Param>{ 
				new Param("m_fStunnedDuration", "5.0"),
				new Param("m_fChanceSuccess", "0.1")
		 	},
			5,
			null,
			new List<Param>{ 
		 	},
			new List<Param>{ 
				new Param("m_iFXIndexOnImpact", "0")
		 	},
			new List<Param>{ 
				new Param("m_oSoundOnImpact", "FIGHT_HIT")
		 	},
			new List<Param>{ 
				new Param("m_WeaponFXOnUseParam", "-1")
		 	},
			new List<Param>{ 
				new Param("m_WeaponSoundOnUseParam", "WEAPON_BASEBALL_BAT")
		 	}
		)
		);

		// DYNAMITE is the only PROJECTILE_EXPLOD_COUNT_DOWN row and the only one with a seven-value
		// timing list. Its durability is 4 while its hit, 200, is the largest in the table.
		Rows.Add(
			ObjectOnMapType.DYNAMITE, new weaponRow(4,
			AttackPowerOrderType.PROJECTILE_EXPLOD_COUNT_DOWN,
			new List<float>{197f,0.5f,10.5f,120f,50f,40f,5f},
			typeof(EffectOn_Hit),
			new List<Param>{ 
				new Param("m_fHit", "200.0")
		 	},
			typeof(EffectOn_Fire),
			new List<Param>{ 
				new Param("m_fChanceSuccess", "0.2"),
				new Param("m_fBurningDuration", "10.0"),
				new Param("m_iBurningHit", "2")
		 	},
			5,
			null,
			new List<Param>{ 
		 	},
			new List<Param>{ 
				new Param("m_iFXIndexOnImpact", "0")
		 	},
			new List<Param>{ 
				new Param("m_oSoundOnImpact", "FIGHT_HIT")
		 	},
			new List<Param>{ 
				new Param("m_WeaponFXOnUseParam", "-1")
		 	},
			new List<Param>{ 
				new Param("m_WeaponSoundOnUseParam", "NO_SOUND")
		 	}
		)
		);

		// Its use sound is WEAPON_SHOTGUN_RELOAD_AFTER_SHOT rather than a name built from the key
		// alone. Among the PROJECTILE rows, its m_fHit of 60.0 is the highest and its leading
		// integer of 20 is the lowest. NAILER has 400, RIFLE 100, DISK 60 and GUN 36.
		Rows.Add(
			ObjectOnMapType.SHOTGUN, new weaponRow(20,
			AttackPowerOrderType.PROJECTILE,
			new List<float>{98f,0.5f,3.5f,80f,300f},
			typeof(EffectOn_Hit),
			new List<Param>{ 
				new Param("m_fHit", "60.0")
		 	},
			typeof(EffectOn_Bleed),
			new List<Param>{ 
				new Param("m_fDuration", "30.0"),
				new Param("m_fDamagePerHit", "1.0"),
				new Param("m_fChanceSuccess", "0.3")
		 	},
			5,
			null,
			new List<Param>{ 
		 	},
			new List<Param>{ 
				new Param("m_iFXIndexOnImpact", "0")
		 	},
			new List<Param>{ 
				new Param("m_oSoundOnImpact", "FIGHT_HIT")
		 	},
			new List<Param>{ 
				new Param("m_WeaponFXOnUseParam", "-1")
		 	},
			new List<Param>{ 
				new Param("m_WeaponSoundOnUseParam", "WEAPON_SHOTGUN_RELOAD_AFTER_SHOT")
		 	}
		)
		);

		// This is the only row with 3.7 as its second timing value. Its modifier uses the same
		// -0.1 walking speed factor as MEDIEVAL_AXE. Its use sound is WEAPON_SWORD_WITHOUT_HIT.
		Rows.Add(
			ObjectOnMapType.SWORD, new weaponRow(80,
			AttackPowerOrderType.CLOSE_COMBAT,
			new List<float>{0.3f,3.7f},
			typeof(EffectOn_Hit),
			new List<Param>{ 
				new Param("m_fHit", "100.0")
		 	},
			null,
			new List<Param>{ 
		 	},
			30,
			typeof(CharacterModifierAttributPermanent),
			new List<Param>{ 
				new Param("m_fWalkingSpeedFactor", "-0.1")
		 	},
			new List<Param>{ 
				new Param("m_iFXIndexOnImpact", "0")
		 	},
			new List<Param>{ 
				new Param("m_oSoundOnImpact", "FIGHT_HIT")
		 	},
			new List<Param>{ 
				new Param("m_WeaponFXOnUseParam", "-1")
		 	},
			new List<Param>{ 
				new Param("m_WeaponSoundOnUseParam", "WEAPON_SWORD_WITHOUT_HIT")
		 	}
		)
		);
		// Differs from SWORD in leading integer (120 against 80), hit (80.0 against 100.0) and
		// timing (2.7 against 3.7). The modifier block, the second integer of 30 and the empty
		// secondary effect are the same.
		Rows.Add(
			ObjectOnMapType.MEDIEVAL_AXE, new weaponRow(120,
			AttackPowerOrderType.CLOSE_COMBAT,
			new List<float>{0.3f,2.7f},
			typeof(EffectOn_Hit),
			new List<Param>{ 
				new Param("m_fHit", "80.0")
		 	},
			null,
			new List<Param>{ 
		 	},
			30,
			typeof(CharacterModifierAttributPermanent),
			new List<Param>{ 
				new Param("m_fWalkingSpeedFactor", "-0.1")
		 	},
			new List<Param>{ 
				new Param("m_iFXIndexOnImpact", "0")
		 	},
			new List<Param>{ 
				new Param("m_oSoundOnImpact", "FIGHT_HIT")
		 	},
			new List<Param>{ 
				new Param("m_WeaponFXOnUseParam", "-1")
		 	},
			new List<Param>{ 
				new Param("m_WeaponSoundOnUseParam", "WEAPON_MEDIEVAL_AXE")
		 	}
		)
		);

		// DISK is a PROJECTILE row whose first timing value, 207, differs from the 98 used by the
		// firearm rows and the 139 used by NAILER.
		Rows.Add(
			ObjectOnMapType.DISK, new weaponRow(60,
			AttackPowerOrderType.PROJECTILE,
			new List<float>{207f,0.5f,1.5f,80f,150f},
			typeof(EffectOn_Hit),
			new List<Param>{ 
				new Param("m_fHit", "30.0"),
				new Param("m_fFactorCharacterType", "2.0"),
				new Param("m_oCharacterTypeListInfluceByFactor", "ZOMBIE")
		 	},
			null,
			new List<Param>{ 
		 	},
			5,
			null,
			new List<Param>{ 
		 	},
			new List<Param>{ 
				new Param("m_iFXIndexOnImpact", "0")
		 	},
			new List<Param>{ 
				new Param("m_oSoundOnImpact", "FIGHT_HIT")
		 	},
			new List<Param>{ 
				new Param("m_WeaponFXOnUseParam", "-1")
		 	},
			new List<Param>{ 
				new Param("m_WeaponSoundOnUseParam", "WEAPON_DISC")
		 	}
		)
		);

		// A plain hit row like WEAPON_FORK, with the same 0.3/1.7 timing and second integer of 10.
		// GOLF_CLUB has a leading integer of 80 and m_fHit 40.0 where the fork has 10 and 13.0.
		Rows.Add(
			ObjectOnMapType.GOLF_CLUB, new weaponRow(80,
			AttackPowerOrderType.CLOSE_COMBAT,
			new List<float>{0.3f,1.7f},
			typeof(EffectOn_Hit),
			new List<Param>{ 
				new Param("m_fHit", "40.0")
		 	},
			null,
			new List<Param>{ 
		 	},
			10,
			null,
			new List<Param>{ 
		 	},
			new List<Param>{ 
				new Param("m_iFXIndexOnImpact", "0")
		 	},
			new List<Param>{ 
				new Param("m_oSoundOnImpact", "FIGHT_HIT")
		 	},
			new List<Param>{ 
				new Param("m_WeaponFXOnUseParam", "-1")
		 	},
			new List<Param>{ 
				new Param("m_WeaponSoundOnUseParam", "WEAPON_GOLF_CLUB")
		 	}
		)
		);

		// This is the only row with a bleed chance of 0.2. METAL_PLATE, MACHETE and KNIFE use 0.1,
		// and CHAINSAW, GUN, RIFLE and SHOTGUN use 0.3. The use sound name reverses the key's word
		// order, WEAPON_HAND_KNIFE, so a search for KNIFE_HAND will not find it.
		Rows.Add(
			ObjectOnMapType.KNIFE_HAND, new weaponRow(50,
			AttackPowerOrderType.CLOSE_COMBAT,
			new List<float>{0.3f,1.7f},
			typeof(EffectOn_Hit),
			new List<Param>{ 
				new Param("m_fHit", "10.0")
		 	},
			typeof(EffectOn_Bleed),
			new List<Param>{ 
				new Param("m_fDuration", "30.0"),
				new Param("m_fDamagePerHit", "1.0"),
				new Param("m_fChanceSuccess", "0.2")
		 	},
			5,
			null,
			new List<Param>{ 
		 	},
			new List<Param>{ 
				new Param("m_iFXIndexOnImpact", "0")
		 	},
			new List<Param>{ 
				new Param("m_oSoundOnImpact", "FIGHT_HIT")
		 	},
			new List<Param>{ 
				new Param("m_WeaponFXOnUseParam", "-1")
		 	},
			new List<Param>{ 
				new Param("m_WeaponSoundOnUseParam", "WEAPON_HAND_KNIFE")
		 	}
		)
		);

		// POLAROID is the only POWER_RANGE row. It has a three-value timing list,
		// EffectOn_Curse as its main effect with no hit value, and the only use FX param other
		// than -1.
		Rows.Add(
			ObjectOnMapType.POLAROID, new weaponRow(10,
			AttackPowerOrderType.POWER_RANGE,
			new List<float>{0.5f,5f,120f},
			typeof(EffectOn_Curse),
			new List<Param>{ 
				new Param("m_fCurseDuration", "1.0"),
				new Param("m_fCurseHitIngrease", "1.0")
		 	},
			null,
			new List<Param>{ 
		 	},
			5,
			null,
			new List<Param>{ 
		 	},
			new List<Param>{ 
				new Param("m_iFXIndexOnImpact", "0")
		 	},
			new List<Param>{ 
				new Param("m_oSoundOnImpact", "FIGHT_HIT")
		 	},
			new List<Param>{ 
				new Param("m_WeaponFXOnUseParam", "46")
		 	},
			new List<Param>{ 
				new Param("m_WeaponSoundOnUseParam", "WEAPON_POLAROID")
		 	}
		)
		);
	}
}
