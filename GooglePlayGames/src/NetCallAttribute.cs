using System;

/// <summary>
/// Marks a method that another peer may call on this script by name.
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public class NetCallAttribute : Attribute
{
}
