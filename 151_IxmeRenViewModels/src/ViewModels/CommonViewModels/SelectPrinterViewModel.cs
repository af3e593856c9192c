using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using IxmeRen.MessageBoxManager;
using IxmeRen.PrinterManager.Factories;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.CommonViewModels;

/// <summary>
/// The printer choice shown over the transfer history before its tracks are printed: the system's printers
/// (CUPS' lpstat on macOS and Linux, PowerShell's Get-Printer on Windows); the tracks are written as a PDF file that
/// 110's printer for the system prints.
/// </summary>
public class SelectPrinterViewModel : ViewModelBase
{
    private IReadOnlyList<ResultHistoryEntry> _entries = Array.Empty<ResultHistoryEntry>();
    private string _selectedPrinter;
    private bool _showPrintDialog;

    public SelectPrinterViewModel()
    {
        ConfirmSelectPrinter = ReactiveCommand.CreateFromTask(PrintAsync);
        CancelSelectPrinter = ReactiveCommand.Create(() => ShowPrintDialog = false);
    }

    public ObservableCollection<string> AvailablePrinters { get; } = new();

    public string SelectedPrinter
    {
        get => _selectedPrinter;
        set => SetProperty(ref _selectedPrinter, value);
    }

    /// <summary>
    /// True while the printer choice covers the history list.
    /// </summary>
    public bool ShowPrintDialog
    {
        get => _showPrintDialog;
        set => SetProperty(ref _showPrintDialog, value);
    }

    public ICommand ConfirmSelectPrinter { get; set; }

    public ICommand CancelSelectPrinter { get; set; }

    /// <summary>
    /// The PDF file that the last print wrote.
    /// </summary>
    public string PrintedFile { get; private set; }

    /// <summary>
    /// Offers the printers for the tracks of these transfers.
    /// </summary>
    public void Open(IReadOnlyList<ResultHistoryEntry> entries)
    {
        _entries = entries;
        AvailablePrinters.Clear();
        foreach (var printer in Printers())
        {
            AvailablePrinters.Add(printer);
        }

        SelectedPrinter = AvailablePrinters.FirstOrDefault();
        ShowPrintDialog = true;
    }

    private async Task PrintAsync()
    {
        ShowPrintDialog = false;
        PrintedFile = Path.Combine(Path.GetTempPath(), "IxmeRen tracks.pdf");
        try
        {
            ResultPrint.WritePdf(PrintedFile, ResultPrint.Lines(_entries));
            if (string.IsNullOrEmpty(SelectedPrinter))
            {
                throw new InvalidOperationException("No printer is set up on this computer.");
            }

            await new PdfPrinterFactory().GetPrinter().Print(PrintedFile, SelectedPrinter);
        }
        catch (Exception exception)
        {
            _ = MessageBox.ShowError(exception.Message);
        }
    }

    private static IEnumerable<string> Printers()
    {
        var (file, arguments) = OperatingSystem.IsWindows()
            ? ("powershell", "-NoProfile -Command \"Get-Printer | ForEach-Object Name\"")
            : ("lpstat", "-e");
        try
        {
            using var process = Process.Start(new ProcessStartInfo(file, arguments)
            {
                RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false
            });
            var output = process?.StandardOutput.ReadToEnd() ?? string.Empty;
            process?.WaitForExit(5000);
            return output.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).ToList();
        }
        catch (Exception exception) when (exception is System.ComponentModel.Win32Exception or InvalidOperationException)
        {
            return Array.Empty<string>();
        }
    }
}
