/*
 * Declares an empty marker attribute, with all compiler warnings disabled for this file.
 */
#pragma warning disable 

namespace Microsoft.CodeAnalysis;

internal sealed class EmbeddedAttribute : System.Attribute
{
}
