/*
 * Builds a singleton table that maps each of four RulesType keys to a localization key and an
 * integer _EvilPoint, ranging from 10 for BASIC_KILL to 300 for KILL_VIRGIN_LAST.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class RulesDataRow {
	public LocalizeEnum _Localize;
	public int _EvilPoint;
	public RulesDataRow (LocalizeEnum Localize, int EvilPoint)
	{
		_Localize= Localize;
		_EvilPoint = EvilPoint;
	}
}

public class RulesDataBase {

	/// <summary>
	/// The comparer is declared above Instance, so it is already set when the constructor builds
	/// Rows.
	/// </summary>
	public static EnumComparer<RulesType> 						comparerRulesType 	= new EnumComparer<RulesType> ();
	public		Dictionary<RulesType, RulesDataRow> 			Rows 				= new Dictionary<RulesType, RulesDataRow>(comparerRulesType);


	public static RulesDataBase Instance = new RulesDataBase ();
	private RulesDataBase() {
		Rows.Add (RulesType.BASIC_KILL, 	new RulesDataRow (LocalizeEnum.RULES_KILL_THEM_ALL,10));
		Rows.Add (RulesType.KILL_ALONE, 	new RulesDataRow (LocalizeEnum.RULES_KILL_ALONE, 50));
		Rows.Add (RulesType.KILL_VIRGIN_LAST, 	new RulesDataRow (LocalizeEnum.RULES_VIRGINS, 		300));
		Rows.Add (RulesType.DON_T_KILL_DOG, new RulesDataRow (LocalizeEnum.RULES_DOG, 50));
	}
}
