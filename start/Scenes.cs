using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The scenes the engine would load, built in code with the game's own classes and the fields the
/// scenes would set (no art): the boot scene (Scenes.Boot.cs), the scenes "MainMenu" and
/// "InGame" (Scenes.World.cs and the files it calls) and "EndScreen" (Scenes.Menus.cs). Other
/// areas add the objects their jobs need in their own files by implementing the partial hooks
/// below (start/Scenes.Building.cs, ...).
/// </summary>
public static partial class Scenes
{
	public const string S_MAIN_MENU = "MainMenu";
	public const string S_IN_GAME = "InGame";
	public const string S_END_SCREEN = "EndScreen";

	// --- hooks other areas implement in their own file, each called with the scene's root "World"
	// (inactive while the scene is built; Find/GetComponentInChildren(true) reach what is built),
	// after the map, managers, pools, interaction and panels, before the whole wakes. The helpers:
	// NewChild, NewHidden, NewUI, NewPanel, NewWidgets (a panel's texts, images, buttons...),
	// NewPrefab/NewUIPrefab, NewPool, NewObjectOnMapPrefab/NewBuildPrefab/NewQuantityPrefab/
	// NewEnvironnementPrefab with SetObjectOnMapPrefab (ObjectOnMapManager's prefab a type),
	// NewCharacterPrefab with SetCharacterPrefab (CharacterSpawn's pools), NewSprite,
	// NewSpriteColor, NewSoundConfiguration, Terms. Serialized arrays, lists and [Serializable]
	// classes left null are filled once the hooks ran (ApplySerializedDefaults).
	static partial void BuildBuilding(GameObject oRoot);
	static partial void BuildCreatures(GameObject oRoot);
	static partial void BuildEconomy(GameObject oRoot);
	static partial void BuildVictims(GameObject oRoot);
	static partial void BuildEvents(GameObject oRoot);
	static partial void BuildTools(GameObject oRoot);
	static partial void BuildMenus(GameObject oRoot);

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// Registers the builders of the scenes the game loads by name.
	/// </summary>
	public static void Register()
	{
		EngineHost.RegisterScene(S_MAIN_MENU, BuildMainMenu);
		EngineHost.RegisterScene(S_IN_GAME, BuildInGame);
		EngineHost.RegisterScene(S_END_SCREEN, BuildEndScreen);
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// A fresh engine world (EngineHost.Reset) and the game's statics that outlive scenes back to
	/// their start: some 250 static fields of the game's own classes (global namespace, and the
	/// generic bases they derive from, such as Singleton&lt;T&gt; for each T) are found by reflection
	/// and reset by kind: a reference to an engine object (the managers' and singletons' instances,
	/// GlobalIngame's menus...) or a callback is cleared, a registry (the registered states, the
	/// character and map object lists, DontDestroyOnLoadMono's kept roots...) is emptied, a flag or
	/// a name (MapManager's map file, new game and loaded flags, LoadingLevelState's stage,
	/// Managers' init flags...) gets back the value it had when this class was first used. The data
	/// tables and the localization table are kept; the sandbox settings are new ones. The Steam client stand-in is shut down.
	/// </summary>
	public static void Reset()
	{
		EngineHost.Reset();
		Steamworks.SteamAPI.Shutdown();

		foreach (FieldInfo oField in GameStatics())
		{
			object oValue = oField.GetValue(null);
			Type oFieldType = oField.FieldType;
			if (typeof(UnityEngine.Object).IsAssignableFrom(oFieldType) || typeof(Delegate).IsAssignableFrom(oFieldType))
			{
				if (!oField.IsInitOnly) oField.SetValue(null, null);
			}
			else if (s_oStartValues.ContainsKey(oField))
			{
				oField.SetValue(null, s_oStartValues[oField]);
			}
			else if (oValue is IEnumerable && !(oValue is string) && oField.DeclaringType != typeof(ScriptLocalization))
			{
				MethodInfo oClear = oValue.GetType().GetMethod("Clear", Type.EmptyTypes);
				if (oClear != null) oClear.Invoke(oValue, null);
			}
		}
		SandboxManager.m_oSandboxData = new SandboxData();
	}

	/// <summary>
	/// The flags and names (values and strings) of the game's statics as they were when this class
	/// was first used (the start program: at launch; tests: at their first reset).
	/// </summary>
	static readonly Dictionary<FieldInfo, object> s_oStartValues = new Dictionary<FieldInfo, object>();

	static List<FieldInfo> s_oGameStatics;

	static List<FieldInfo> GameStatics()
	{
		if (s_oGameStatics != null) return s_oGameStatics;

		HashSet<Type> oTypes = new HashSet<Type>();
		foreach (Type oType in typeof(GameStateManager).Assembly.GetTypes())
		{
			if (oType.Namespace != null || oType.IsGenericTypeDefinition || oType.Name.Contains("<")) continue;
			oTypes.Add(oType);
			for (Type oBase = oType.BaseType; oBase != null; oBase = oBase.BaseType)
			{
				if (oBase.IsGenericType && oBase.Assembly == oType.Assembly && !oBase.ContainsGenericParameters) oTypes.Add(oBase);
			}
		}

		s_oGameStatics = new List<FieldInfo>();
		foreach (Type oType in oTypes)
		{
			foreach (FieldInfo oField in oType.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (oField.IsLiteral || oField.Name.Contains("<")) continue;
				s_oGameStatics.Add(oField);
				if (!oField.IsInitOnly && (oField.FieldType.IsValueType || oField.FieldType == typeof(string)))
				{
					s_oStartValues[oField] = oField.GetValue(null);
				}
			}
		}
		return s_oGameStatics;
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// A new inactive root object of the active scene: its children wake together when it is
	/// activated, each Awake seeing the whole of it.
	/// </summary>
	public static GameObject NewRoot(string sName)
	{
		GameObject oRoot = new GameObject(sName);
		oRoot.SetActive(false);
		return oRoot;
	}

	/// <summary>
	/// A new active child of oParent.
	/// </summary>
	public static GameObject NewChild(string sName, GameObject oParent)
	{
		GameObject oChild = new GameObject(sName);
		oChild.transform.SetParent(oParent.transform, false);
		return oChild;
	}

	/// <summary>
	/// A new active child of oParent holding a T, which is returned.
	/// </summary>
	public static T NewChild<T>(string sName, GameObject oParent) where T : Component
	{
		return NewChild(sName, oParent).AddComponent<T>();
	}

	/// <summary>
	/// A new inactive child of oParent (a panel's display root, an overlay, a prefab part).
	/// </summary>
	public static GameObject NewHidden(string sName, GameObject oParent)
	{
		GameObject oChild = NewChild(sName, oParent);
		oChild.SetActive(false);
		return oChild;
	}

	/// <summary>
	/// oInput, whose tap calls oTarget's sMethod (as the editor wires an input zone).
	/// </summary>
	public static Object2DInputEvent CallOnTap(Object2DInputEvent oInput, MonoBehaviour oTarget, string sMethod)
	{
		oInput.scriptWithMethodToInvokeOnTap = oTarget;
		oInput.methodToInvokeOnTap = sMethod;
		return oInput;
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// Builds the widgets a piece of interface refers to, as its prefab holds them (no art): each
	/// field of oOwner the scene would set (public or [SerializeField]) that is still null and holds
	/// a GameObject, a text, an image or another widget (UnityEngine.UI, TMPro, tk2d, the game's
	/// input zone Object2DInputEvent and its lines, DrawLine) gets a child of that name holding it; arrays and lists of
	/// anything get an empty one. References to the game's other components are left to the
	/// builders. Returns oOwner.
	/// </summary>
	public static T NewWidgets<T>(T oOwner) where T : Component
	{
		for (Type oType = oOwner.GetType(); oType != null && oType != typeof(MonoBehaviour); oType = oType.BaseType)
		{
			foreach (FieldInfo oField in oType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (!oField.IsPublic && oField.GetCustomAttribute<SerializeField>() == null) continue;
				if (oField.IsInitOnly || oField.GetValue(oOwner) != null) continue;
				Type oFieldType = oField.FieldType;
				if (oFieldType.IsArray)
				{
					oField.SetValue(oOwner, Array.CreateInstance(oFieldType.GetElementType(), 0));
				}
				else if (oFieldType.IsGenericType && oFieldType.GetGenericTypeDefinition() == typeof(List<>))
				{
					oField.SetValue(oOwner, Activator.CreateInstance(oFieldType));
				}
				else if (oFieldType == typeof(GameObject))
				{
					oField.SetValue(oOwner, NewChild(oField.Name, oOwner.gameObject));
				}
				else if (IsWidget(oFieldType))
				{
					oField.SetValue(oOwner, NewChild(oField.Name, oOwner.gameObject).AddComponent(oFieldType));
				}
			}
		}
		return oOwner;
	}

	static bool IsWidget(Type oType)
	{
		if (!typeof(Component).IsAssignableFrom(oType) || oType.IsAbstract) return false;
		if (oType == typeof(Object2DInputEvent) || typeof(DrawLine).IsAssignableFrom(oType)) return true;
		if (oType.Namespace == "UnityEngine.UI" || oType.Namespace == "TMPro") return true;
		return oType.Namespace == null && oType.Name.StartsWith("tk2d");
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// What the engine's serialization gives every object of a scene or prefab: a serialized field
	/// (public or [SerializeField], not [NonSerialized]) holding an array, a List or a
	/// [Serializable] class of the game is never null once loaded, but an empty array or list or a
	/// new instance; nor is an element of a serialized array of such a class. Applied to each component under oRoot (to nested serializable classes too).
	/// </summary>
	public static void ApplySerializedDefaults(GameObject oRoot)
	{
		foreach (MonoBehaviour oBehaviour in oRoot.GetComponentsInChildren<MonoBehaviour>(true))
		{
			FillSerialized(oBehaviour, oBehaviour.GetType(), 0);
		}
	}

	static void FillSerialized(object oOwner, Type oOwnerType, int iDepth)
	{
		if (iDepth > 6) return;
		for (Type oType = oOwnerType; oType != null && oType != typeof(MonoBehaviour) && oType != typeof(object); oType = oType.BaseType)
		{
			foreach (FieldInfo oField in oType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (oField.IsInitOnly || oField.IsDefined(typeof(NonSerializedAttribute), false)) continue;
				if (!oField.IsPublic && oField.GetCustomAttribute<SerializeField>() == null) continue;
				Type oFieldType = oField.FieldType;
				object oValue = oField.GetValue(oOwner);
				if (oValue == null)
				{
					if (oFieldType.IsArray && oFieldType.GetArrayRank() == 1)
					{
						oValue = Array.CreateInstance(oFieldType.GetElementType(), 0);
					}
					else if (oFieldType.IsGenericType && oFieldType.GetGenericTypeDefinition() == typeof(List<>))
					{
						oValue = Activator.CreateInstance(oFieldType);
					}
					else if (IsSerializableClass(oFieldType))
					{
						oValue = NewSerialized(oFieldType);
					}
					if (oValue != null) oField.SetValue(oOwner, oValue);
				}
				if (oValue != null && IsSerializableClass(oFieldType))
				{
					FillSerialized(oValue, oValue.GetType(), iDepth + 1);
				}
				else if (oValue is Array && IsSerializableClass(oFieldType.GetElementType()))
				{
					Array oArray = (Array)oValue;
					for (int i = 0; i < oArray.Length; ++i)
					{
						if (oArray.GetValue(i) == null) oArray.SetValue(NewSerialized(oFieldType.GetElementType()), i);
						FillSerialized(oArray.GetValue(i), oArray.GetValue(i).GetType(), iDepth + 1);
					}
				}
			}
		}
	}

	static bool IsSerializableClass(Type oType)
	{
		return oType.IsClass && !oType.IsAbstract && oType.IsDefined(typeof(SerializableAttribute), false) && oType.Assembly == typeof(GameStateManager).Assembly
			&& !typeof(UnityEngine.Object).IsAssignableFrom(oType) && !typeof(Delegate).IsAssignableFrom(oType) && !oType.IsArray;
	}

	/// <summary>
	/// A new instance as the serialization makes it: through the parameterless constructor, or with
	/// every field zero when the class has none.
	/// </summary>
	static object NewSerialized(Type oType)
	{
		if (oType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
		{
			return Activator.CreateInstance(oType, true);
		}
		return System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(oType);
	}
}
