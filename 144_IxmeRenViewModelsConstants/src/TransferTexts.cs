/*
 * Notice text saying a transfer has already finished.
 */
namespace IxmeRen.ViewModels.Constants;

public class TransferTexts
{
    public const string TransferAlreadyFinished = "Transfer already finished.";
}
