/*
 * Marker attribute for methods that carries no data and derives from PropertyAttribute.
 */
using System;
using UnityEngine;


[AttributeUsage(AttributeTargets.Method)]
public class EditorButtonAttribute : PropertyAttribute
{
    public EditorButtonAttribute()
    {
    }	
}
