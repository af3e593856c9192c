#pragma warning disable 

namespace System.Runtime.CompilerServices;

/// <summary>
/// Indicates the nullable context that should be used within a given context
/// when the <see cref="NullableAttribute"/> has not been emitted for a type
/// member
/// </summary>
[System.AttributeUsage(
    System.AttributeTargets.Class | System.AttributeTargets.Struct | System.AttributeTargets.Interface | System.AttributeTargets.Delegate | System.AttributeTargets.Method,
    AllowMultiple = false,
    Inherited = false)]
internal sealed class NullableContextAttribute : Attribute
{
    /// <summary>
    /// Gets the flag used for the annotation context
    /// </summary>
    public readonly byte Flag;

    /// <summary>
    /// Initializes an instance of <see cref="NullableContextAttribute"/> with
    /// the specified flag
    /// </summary>
    /// <param name="e"></param>
    public NullableContextAttribute(byte e) => Flag = e;
}
