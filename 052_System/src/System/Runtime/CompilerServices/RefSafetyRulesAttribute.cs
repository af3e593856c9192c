#pragma warning disable 

namespace System.Runtime.CompilerServices;

/// <summary>
/// Describes which version of ref safety rules the compiler should expect
/// </summary>
[AttributeUsage(AttributeTargets.Module, AllowMultiple = false, Inherited = false)]
internal sealed class RefSafetyRulesAttribute : Attribute
{
    /// <summary>
    /// Gets the version of ref safety rules being used by the compiler
    /// </summary>
    public readonly int Version;

    /// <summary>
    /// Initializes an instance of <see cref="RefSafetyRulesAttribute"/> with
    /// the specified version
    /// </summary>
    /// <param name="e"></param>
    public RefSafetyRulesAttribute(int e) => Version = e;
}
