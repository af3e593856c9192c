/*
 * Prints on macOS by starting lpr with -P, the printer name and the path, turning null arguments
 * into empty ones, and returns without waiting for lpr.
 */
using System.Diagnostics;
using IxmeRen.PrinterManager.Interfaces;

namespace IxmeRen.PrinterManager.Printers;

public class PdfMacPrinter : IFilePrinter
{
    public Task Print(string path, string printerName)
    {
        Process.Start("lpr", new[] { "-P", printerName ?? string.Empty, path ?? string.Empty });

        return Task.CompletedTask;
    }
}
