/*
 * Holds the user-facing text shown when the printto verb is unavailable.
 */
namespace IxmeRen.PrinterManager.Text;

public static class Messages
{
    public static readonly string AcrobatNotInstalled = "Please, install Adobe Acrobat, set as a default PDF reader, and restart your PC to automatically print your document";
}
