/*
 * Builds a fixed, process-wide table of name rows once, in a private constructor, and exposes it
 * through the static Instance field. Each NamesRow pairs a male name, a female name, a _NamesKS
 * name and a LocalizeEnum description key. The constructor appends 90 rows in a set order, so a
 * row's position in Rows is its index in that sequence. The first 22 rows carry a non-empty
 * _NamesKS, and the remaining 68 pass an empty string with LocalizeEnum.NO_TEXT. Nothing in the
 * shown code selects, shuffles or removes rows, so callers read Rows as built.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// One name entry. The attribute marks instances for serializers that honour it, and all four
/// fields are public, so they are both serialized and writable by any holder of the row.
/// </summary>
[Serializable]
public class NamesRow {
	public string _NamesMale;
	public string _NamesFemale;
	/// <summary>
	/// Only rows at indices 0 to 21 of NamesBase.Rows hold a non-empty value here. Every later row
	/// was built with an empty string.
	/// </summary>
	public string _NamesKS;
	/// <summary>
	/// This is a localization key, not display text. Rows without a description use NO_TEXT, and
	/// that includes index 15, whose _NamesKS is still non-empty.
	/// </summary>
	public LocalizeEnum _DescriptionKS;

	/// <summary>
	/// The constructor copies its four arguments into the fields as given, with no checks, so a
	/// null name would be stored as null.
	/// </summary>
	public NamesRow(string NamesMale, string NamesFemale, string NamesKS, LocalizeEnum DescriptionKS) {
		_NamesMale = NamesMale;
		_NamesFemale = NamesFemale;
		_NamesKS = NamesKS;
		_DescriptionKS = DescriptionKS;
	}
}

/// <summary>
/// A singleton holder for the name table. It is reachable only through Instance, because the
/// constructor is private.
/// </summary>
public class NamesBase {

	/// <summary>
	/// This is a public, mutable list on a shared instance. Any Add, Remove or reorder made through
	/// Instance.Rows is seen by every later reader for the rest of the process. It also shifts the
	/// indices described in the constructor.
	/// </summary>
	public List<NamesRow> Rows = new List<NamesRow> ();

	/// <summary>
	/// The static initializer runs the private constructor exactly once, when NamesBase is first
	/// used, and the runtime guarantees that type initialization is not repeated.
	/// </summary>
	public static NamesBase Instance = new NamesBase ();
	/// <summary>
	/// Instance field initializers run before a constructor body, so Rows already holds an empty
	/// list when the Add calls below execute. The rows are appended in source order: the first Add
	/// gives index 0, and each later one adds one to the index.
	/// </summary>
	private NamesBase() {
		// Male , female, Kickstarter_victim_name, Kickstarter_victim_description
		Rows.Add (new NamesRow ("Chadwick Dorn", "Monique Townsend", "Tofu-Kun", LocalizeEnum.CHARACTER_DESC_VICTIM_KS_1_AKA));
		// This row is index 1, the second entry with a non-empty _NamesKS and a matching
		// description key.
		Rows.Add (new NamesRow ("Valentin Vanhoose", "Judith Jackson", "Pierre Lanvert", LocalizeEnum.CHARACTER_DESC_VICTIM_KS_2_DAVID_P));
		Rows.Add (new NamesRow ("Darron Folsom", "Kendra Hubbard", "Zanu", LocalizeEnum.CHARACTER_DESC_VICTIM_KS_3_KIRU));
		Rows.Add (new NamesRow ("Eusebio Clawson", "Jeannette Day", "Brolmick", LocalizeEnum.CHARACTER_DESC_VICTIM_KS_4_VINRAFEL));
		Rows.Add (new NamesRow ("Tristan Maxey", "Raquel Jimenez", "Sakiro", LocalizeEnum.CHARACTER_DESC_VICTIM_KS_5_YUZU));
		Rows.Add (new NamesRow ("Hunter Mercado", "Yvonne Schultz", "Couch Potato", LocalizeEnum.CHARACTER_DESC_VICTIM_KS_6_TV_ADDICT));
		Rows.Add (new NamesRow ("Kieth Easterling", "Harriet Hart", "Milo Fenwright", LocalizeEnum.CHARACTER_DESC_VICTIM_KS_7_ISAAC_BODY));
		Rows.Add (new NamesRow ("Darwin Starr", "Leigh Garner", "Lafcadio Hearn", LocalizeEnum.CHARACTER_DESC_VICTIM_KS_8_LAFCADIO));
		Rows.Add (new NamesRow ("Britt Kozlowski", "Penny Buchanan", "Claire Dunmet", LocalizeEnum.CHARACTER_DESC_VICTIM_KS_9_MARIE_S));
		Rows.Add (new NamesRow ("Carey Vue", "Kristina Tyler", "Oscar Belmonte", LocalizeEnum.CHARACTER_DESC_VICTIM_KS_10_EDGARD_V));
		Rows.Add (new NamesRow ("Arthur Holt", "Roberta Watts", "Captain Fizz", LocalizeEnum.CHARACTER_DESC_VICTIM_KS_11_MISTAH_B));
		Rows.Add (new NamesRow ("Marlon Hamilton", "Jessica Lopez", "Beatrix", LocalizeEnum.CHARACTER_DESC_VICTIM_KS_12_AMANDA));
		Rows.Add (new NamesRow ("Joe Houston", "Erika Pena", "Barnaby", LocalizeEnum.CHARACTER_DESC_VICTIM_KS_13_RUFUS));
		Rows.Add (new NamesRow ("Clifton Cohen", "Bessie Guzman", "Ivy Storm Hale", LocalizeEnum.CHARACTER_DESC_VICTIM_KS_14_RAVEN_LUNA_MOORE));
		Rows.Add (new NamesRow ("Willis Jennings", "Margie Mack", "Snow White", LocalizeEnum.CHARACTER_DESC_VICTIM_KS_15_SNOW_WHITE));
		// This is index 15. Unlike its neighbours, it pairs a non-empty _NamesKS with NO_TEXT, so
		// code that tests only the description key would group it with the later rows.
		Rows.Add (new NamesRow ("Randall Montgomery", "Traci Hardy", "Odette", LocalizeEnum.NO_TEXT ));
		Rows.Add (new NamesRow ("Billy Carr", "Ruth Flores", "Bruno", LocalizeEnum.CHARACTER_DESC_VICTIM_KS_17_TEDDY));
		Rows.Add (new NamesRow ("Darnell Garcia", "Irma French", "Scribblo", LocalizeEnum.CHARACTER_DESC_VICTIM_KS_18_BICASSO));
		Rows.Add (new NamesRow ("Kenny Schneider", "Laurie White", "Fluffington Wobbleworth", LocalizeEnum.CHARACTER_DESC_VICTIM_KS_19_POOKIE_VON_KUDDELMUDEL));
		Rows.Add (new NamesRow ("Bobby Howell", "Sandy Warren", "Pell", LocalizeEnum.CHARACTER_DESC_VICTIM_KS_20_TILIT));
		Rows.Add (new NamesRow ("Donald Green", "Karen Miles", "Hollis", LocalizeEnum.CHARACTER_DESC_VICTIM_KS_21_CARTER));
		// This is index 21, the last row with a non-empty _NamesKS.
		Rows.Add (new NamesRow ("Jason Hernandez", "Daisy Gonzales", "Rosalind", LocalizeEnum.CHARACTER_DESC_VICTIM_KS_22_ELIANE));

		// From here the rows run from index 22 to 89. Each one supplies only the male and female
		// names, an empty _NamesKS and NO_TEXT.
		Rows.Add (new NamesRow ("Randy Johnson", "Dana Bailey", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Howard Perez", "Tasha Martin", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Terry Campbell", "Audrey Rose", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Keith Peterson", "Erma Porter", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Phillip Powell", "Joanna Saunders", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Ernest Phillips", "Cathy Edwards", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Roy Garcia", "Jean Steele", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Todd Foster", "Billie Reid", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Todd Adams", "Flora Montgomery", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Joe Sanchez", "Ashley Rivera", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Kenneth Hernandez", "Marta Jordan", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("John Scott", "Carolyn Norton", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Eric Sanders", "Lula Howard", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Jack Rogers", "Sonja Carpenter", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Arthur Miller", "Amanda Snyder", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Edward Howard", "Stella Williams", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Joshua Henderson", "Tracey Greene", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Scott Cooper", "Eloise Jones", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Scott Powers", "Rachael Brooks", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Clayton Fernandez", "Sheryl Lawrence", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Lorenzo Ruiz", "Janis Lewis", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Damon Lane", "Miranda Parsons", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Edward Rodgers", "Robin Manning", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Jeff Wilkerson", "Lindsey Ellis", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Darrin Phillips", "Pearl Byrd", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Rafael Malone", "Marilyn Briggs", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Samuel Jensen", "Henrietta Fleming", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Stephen Mccormick", "Pat Norman", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Lenny Luciano", "Hedwig Wester", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Faustino Schott", "Margret Sallee", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Chuck Boyer", "Flor Purdy", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Johnie Blackburn", "Honey Weems", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Daron Hailey", "Refugio Elam", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Dino Stover", "Delphia Vick", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Isiah Macdonald", "Tabatha Clemons", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Bryce Linkous", "Doria Edmondson", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Darell Schuster", "Kareen Wu", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Reid Key", "Evelina Spearman", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Lincoln Robinette", "Joane Wylie", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Ahmad Nadeau", "Annett Terrell", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Jere Fultz", "Verdie Ashmore", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Carrol Blackwood", "Shaniqua Holbrook", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Devon Forman", "Alina Melendez", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Rosendo Snipes", "Venessa Bolden", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Milan Peebles", "Chan Wiles", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Harlan Sessions", "Riva Stuckey", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Ellsworth Prieto", "Lissa Rockwell", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Douglass Baptiste", "Marth Headrick", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Johnny Hughes", "Catina Riddick", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Victor Martin", "Lani Stacy", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Chris Perez", "Candy Dillon", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Alan Gonzales", "Tomika Langford", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Fred Evans", "Regenia Matheny", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Christopher Barnes", "Lucienne Irvine", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Jonathan Mitchell", "Marcelene Cooley", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Randy Miller", "Aide Shanks", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Jason Rogers", "Joella Lantz", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Joseph Thompson", "Brianne Martell", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Franklin Hanson", "Kirsten Conway", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Terrence Reynolds", "Sierra Waller", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Rene Porter", "Florance Whitcomb", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Mario Obrien", "Cinda Arroyo", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Elijah Andrews", "Alethia Person", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Brandon Reeves", "Rosy Ransom", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Freddie Ramsey", "Celine Urbina", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Dwight Higgins", "Tish Healey", "", LocalizeEnum.NO_TEXT));
		Rows.Add (new NamesRow ("Francis Fox", "Keli Savoy", "", LocalizeEnum.NO_TEXT));
		// This is index 89, the final row. After construction Rows.Count is 90, so valid indices
		// run from 0 to 89.
		Rows.Add (new NamesRow ("Lorenzo Little", "Jacqulyn Stuart", "", LocalizeEnum.NO_TEXT));
	}
}
