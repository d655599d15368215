/*
 * Attribute for a field or property, at most once per member and inherited by subclasses.
 */
using System;
using UnityEngine;

[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
public class GlobalClockAttribute : PropertyAttribute
{
	public GlobalClockAttribute() {}
}
