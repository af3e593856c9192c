/*
 * Thrown when no parser matches a file extension; keeps that extension for callers to inspect.
 */
namespace IxmeRen.Lib.JRiverMediaCenter.Exceptions;

public class JRiverMediaCenterParserNotFoundException(string extension) : Exception($"{extension} is not supported for JRiverMediaCenter")
{
  public string Extension { get; set; } = extension;
}
