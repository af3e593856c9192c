/*
 * Contract for sending the file at a path to a named printer, asynchronously.
 */
namespace IxmeRen.PrinterManager.Interfaces;

public interface IFilePrinter
{
    Task Print(string path, string printerName);
}
