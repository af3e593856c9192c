namespace IxmeRen.Abstractions.Interfaces;

/// <summary>
/// A text that a file of this parser's format holds, so that a file can be told to be one.
/// </summary>
public interface IContentIdentifier
{
    string ContentIdentifier { get; }
}
