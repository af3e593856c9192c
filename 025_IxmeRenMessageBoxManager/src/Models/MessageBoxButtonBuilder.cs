/*
 * Factory methods that create message box button view models, each pairing a ButtonResult with a
 * label string and a ButtonLocation. Some return the Default or TransferReport subclasses, and
 * others the base MessageBoxButtonViewModel. Only the Ok builder takes its location from the
 * caller and sets a Tag.
 */
using IxmeRen.MessageBoxManager.Enums;
using IxmeRen.MessageBoxManager.ViewModels.Buttons;
namespace IxmeRen.MessageBoxManager.Models;


public static class MessageBoxButtonBuilder
{
    /// <summary>
    /// The object initializer sets Tag after the constructor has run.
    /// </summary>
    public static MessageBoxButtonViewModel BuildOkButton(ButtonLocation location) =>
        new DefaultMessageBoxButtonViewModel(ButtonResult.Ok, "Ok", location) { Tag = "Colored" };

    /// <summary>
    /// Target-typed new creates the base MessageBoxButtonViewModel, not the Default subclass used
    /// by the plain Ok builder.
    /// </summary>
    public static MessageBoxButtonViewModel BuildPurpleOkButton() =>
        new(ButtonResult.Ok, "RightOkPurpleButton", ButtonLocation.Right);

    public static MessageBoxButtonViewModel BuildOpenButton() =>
        new DefaultMessageBoxButtonViewModel(ButtonResult.Open, "Open", ButtonLocation.Right);

    public static MessageBoxButtonViewModel BuildYesButton() =>
        new DefaultMessageBoxButtonViewModel(ButtonResult.Yes, "Yes", ButtonLocation.Right);

    public static MessageBoxButtonViewModel BuildNoButton() =>
        new DefaultMessageBoxButtonViewModel(ButtonResult.No, "No", ButtonLocation.Right);

    public static MessageBoxButtonViewModel BuildAbortButton() =>
        new DefaultMessageBoxButtonViewModel(ButtonResult.Abort, "Abort", ButtonLocation.Right);

    public static MessageBoxButtonViewModel BuildCancelButton() =>
        new DefaultMessageBoxButtonViewModel(ButtonResult.Cancel, "Cancel", ButtonLocation.Right);

    public static MessageBoxButtonViewModel BuildLogInButton() =>
        new DefaultMessageBoxButtonViewModel(ButtonResult.LogIn, "Log In", ButtonLocation.Right);

    public static MessageBoxButtonViewModel BuildShowReportButton() =>
        new TransferReportMessageBoxButtonViewModel(ButtonResult.ShowReport, "Show Report", ButtonLocation.Center);

    /// <summary>
    /// Four builders produce ButtonResult.Ok, so a caller that receives only the result cannot tell
    /// which Ok button was pressed.
    /// </summary>
    public static MessageBoxButtonViewModel BuildRightTransferReportOkButton() =>
        new TransferReportMessageBoxButtonViewModel(ButtonResult.Ok, "Ok", ButtonLocation.Right);

    public static MessageBoxButtonViewModel BuildCenterWhiteOkButton()
    {
        return new MessageBoxButtonViewModel(ButtonResult.Ok, "CenterWhiteOk", ButtonLocation.Center);
    }

    /// <summary>
    /// This and the remaining builders create centred base-type buttons, each with a distinct
    /// ButtonResult.
    /// </summary>
    public static MessageBoxButtonViewModel BuildNoLimitationsButton()
    {
        return new MessageBoxButtonViewModel(ButtonResult.EnjoyNoLimitations, "EnjoyMessageBoxButton",
            ButtonLocation.Center);
    }

    public static MessageBoxButtonViewModel BuildSuggestButton()
    {
        return new MessageBoxButtonViewModel(ButtonResult.SuggestIxmeRenImprovement,
            "SuggestIxmeRenImprovementsButton", ButtonLocation.Center);
    }

    public static MessageBoxButtonViewModel BuildUpgradeButton()
    {
        return new MessageBoxButtonViewModel(ButtonResult.UpgradeToUltimatePlan, "CenterUpgradeToUltimateButton",
            ButtonLocation.Center);
    }
}
