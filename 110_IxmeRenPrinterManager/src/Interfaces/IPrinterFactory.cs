/*
 * Contract for factories that return the IFilePrinter to print with.
 */
namespace IxmeRen.PrinterManager.Interfaces;

public interface IPrinterFactory
{
    IFilePrinter GetPrinter();
}
