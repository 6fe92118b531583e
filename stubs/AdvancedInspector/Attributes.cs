// Stands in for the AdvancedInspector editor extension (its attributes and UDictionary).
// The attributes only mark members for the editor's inspector; nothing reads them at run time.
// src/AdvancedInspector holds the package's example enums (ByteEnum, MyEnum, MyCollectionEnum).
using System;
using System.Collections.Generic;

namespace AdvancedInspector
{
	/// <summary>Kind of box drawn by HelpAttribute.</summary>
	public enum HelpType
	{
		None,
		Info,
		Warning,
		Error,
	}

	/// <summary>Shows a field, property or parameterless method (as a button) in the inspector.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	public class InspectAttribute : Attribute
	{
		public InspectAttribute()
		{
		}
	}

	/// <summary>Puts a member under a tab; the tab is an enum value (passed as int or enum).</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	public class TabAttribute : Attribute
	{
		public TabAttribute(object tab)
		{
		}
	}

	/// <summary>A help box above the member.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public class HelpAttribute : Attribute
	{
		public HelpAttribute(string message)
		{
		}

		public HelpAttribute(HelpType type, string message)
		{
		}
	}

	/// <summary>Names a method that gives the member's label and description.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	public class DescriptorAttribute : Attribute
	{
		public DescriptorAttribute(string methodName)
		{
		}
	}

	/// <summary>Names a method that lists the values the member may take.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	public class RestrictAttribute : Attribute
	{
		public RestrictAttribute(string methodName)
		{
		}
	}

	/// <summary>Draws an enum member, as a mask when masked is true.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	public class EnumAttribute : Attribute
	{
		public EnumAttribute(bool masked)
		{
		}
	}

	/// <summary>Draws the whole class with the AdvancedInspector drawer.</summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = false, Inherited = true)]
	public class AdvancedInspectorAttribute : Attribute
	{
		public AdvancedInspectorAttribute()
		{
		}
	}

	/// <summary>A dictionary the inspector can show and serialize; at run time a plain Dictionary.</summary>
	[Serializable]
	public class UDictionary<TKey, TValue> : Dictionary<TKey, TValue>
	{
		public UDictionary()
		{
		}

		public UDictionary(IEqualityComparer<TKey> comparer) : base(comparer)
		{
		}
	}
}
