/*
 * Picks a PDF printer by operating system on each call: macOS gets the lpr printer, anything else
 * the shell-based Windows one.
 */
using IxmeRen.PrinterManager.Interfaces;
using IxmeRen.PrinterManager.Printers;

namespace IxmeRen.PrinterManager.Factories;

public class PdfPrinterFactory : IPrinterFactory
{
    public IFilePrinter GetPrinter()
    {
        if (OperatingSystem.IsMacOS())
            return new PdfMacPrinter();

        return new PdfWindowsPrinter();
    }
}
