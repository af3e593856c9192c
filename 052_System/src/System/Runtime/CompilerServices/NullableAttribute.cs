#pragma warning disable 

namespace System.Runtime.CompilerServices;

/// <summary>
/// Indicates the nullable flags of a type or type member that is used when running
/// on a runtime which supports enhanced nullable reference
/// information. When this attribute is not
/// present on a type member, it indicates that only the parent type's nullable
/// flags are used, or the global flags if there is no more containing type.
/// </summary>
[System.AttributeUsage(
    System.AttributeTargets.Class |
    System.AttributeTargets.Property | System.AttributeTargets.Field | System.AttributeTargets.Event |
    System.AttributeTargets.Parameter | System.AttributeTargets.ReturnValue |
    System.AttributeTargets.GenericParameter,
    AllowMultiple = false,
    Inherited = false)]
internal sealed class NullableAttribute : Attribute
{
	/// <summary>
	/// Gets the flags associated with the annotated construct
	/// </summary>
	public readonly byte[] NullableFlags;

	/// <summary>
	/// Initializes an instance of <see cref="NullableAttribute"/> with the
	/// specified flag
	/// </summary>
	/// <param name="e"></param>
	public NullableAttribute(byte e) => NullableFlags = new[] { e };

	/// <summary>
	/// Initializes an instance of <see cref="NullableAttribute"/> with the
	/// specified flags
	/// </summary>
	/// <param name="e"></param>
	public NullableAttribute(byte[] e) => NullableFlags = e;
}
