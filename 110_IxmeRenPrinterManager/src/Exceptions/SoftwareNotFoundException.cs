/*
 * Serializable exception that carries only a caller-supplied message, passed unchanged to the base
 * Exception.
 */
namespace IxmeRen.PrinterManager.Exceptions;

[Serializable]
public class SoftwareNotFoundException : Exception
{
    public SoftwareNotFoundException(string message) : base(message)
    {
    }
}
