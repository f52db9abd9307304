using System;
using System.Reflection;

/// <summary>
/// One public property or field of a type, as ParseData sets it: the member, whether it is a
/// field, and its type.
/// </summary>
internal struct PropertyMetadata
{
	public MemberInfo Info;
	public bool IsField;
	public Type Type;
}
