// Stands in for the TypeReferences inspector helper (ClassTypeReference and ClassImplementsAttribute).
// src/TypeReferences holds its ClassGrouping enum.
using System;

namespace TypeReferences
{
	/// <summary>A serializable reference to a class, picked in the inspector.</summary>
	[Serializable]
	public sealed class ClassTypeReference
	{
	}

	/// <summary>Limits the inspector's choice of a ClassTypeReference to classes implementing or deriving from a type.</summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
	public sealed class ClassImplementsAttribute : Attribute
	{
		public ClassImplementsAttribute(Type interfaceType)
		{
		}
	}
}
