/*
 * Thrown when a programme page lists no track ids to parse.
 */
namespace IxmeRen.Lib.BBCRadio.Exceptions;

public class BBCProgramException: Exception
{
    public BBCProgramException(string message): base(message) {}
}
