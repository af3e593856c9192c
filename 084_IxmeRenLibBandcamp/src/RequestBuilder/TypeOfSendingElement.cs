/*
 * Kind of element sent, which picks the parameter pair and the id key.
 */
namespace IxmeRen.Lib.Bandcamp.RequestBuilder;

public enum TypeOfSendingElement
{
    Artist,
    Album,
    Track
}
