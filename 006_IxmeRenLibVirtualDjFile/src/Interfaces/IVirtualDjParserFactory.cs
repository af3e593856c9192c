/*
 * Chooses a parser; the shown implementation receives a full path.
 */
namespace IxmeRen.Lib.VirtualDjFile.Interfaces;

public interface IVirtualDjParserFactory
{
    IVirtualDjFileParser GetParser(string extension);
}
