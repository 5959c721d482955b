using System;

/// <summary>
/// Marks a request field that goes into the request's hash.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class QHashAttribute : Attribute
{
}
