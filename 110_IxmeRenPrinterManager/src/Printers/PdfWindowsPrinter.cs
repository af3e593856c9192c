/*
 * Prints a PDF on Windows by opening it through the shell with its registered handler. When the
 * file's shell verbs include printto, the file goes silently to the named printer and the handler
 * gets two seconds. Otherwise a warning is shown first, the file simply opens, and the call waits
 * for that process to exit.
 */
using System.Diagnostics;
using IxmeRen.MessageBoxManager;
using IxmeRen.PrinterManager.Interfaces;
using IxmeRen.PrinterManager.Text;

namespace IxmeRen.PrinterManager.Printers;

public class PdfWindowsPrinter : IFilePrinter
{
    private const string DefaultVerb = "printto";
    private const int DefaultWaitingTime = 2000;

    public async Task Print(string path, string printerName)
    {
        Process process = new Process
        {
            StartInfo =
            {
                FileName = path,
                UseShellExecute = true
            }
        };

        try
        {
            // Verbs come from the handler registered for the file's type and are compared in
            // lowercase.
            bool isAcrobatInstalled = process.StartInfo.Verbs.Select(x => x.ToLower()).Contains(DefaultVerb);

            if (isAcrobatInstalled)
            {
                process.StartInfo.Verb = DefaultVerb;
                // Quoting keeps a printer name with spaces as one argument.
                process.StartInfo.Arguments = $"\"{printerName}\"";
                process.StartInfo.CreateNoWindow = true;
            }
            else
            {
                await MessageBox.ShowWarning(Messages.AcrobatNotInstalled);
            }

            if (!process.Start())
            {
                // An already running handler took the file; there is no process to wait on.
                return;
            }

            if (isAcrobatInstalled)
            {
                process.WaitForExit(DefaultWaitingTime);
            }
            else
            {
                await process.WaitForExitAsync();
            }

            // Stops a handler still running after the two-second printto wait.
            process.Kill();
        }
        finally
        {
            if (process is not null)
            {
                process.Dispose();
            }
        }
    }
}
