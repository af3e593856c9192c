/*
 * Holds a message box's buttons in a centre collection and a right collection, and records which
 * button's result was chosen. SetButtons reads a flags value and builds each requested button
 * through MessageBoxButtonBuilder. It hands each one to SetButton, which files it by its location.
 * ButtonClickCommand runs ButtonClick, which stores the clicked button's result for GetResult to
 * return. ButtonResult keeps its default enum value until a button is clicked.
 */
using System;
using System.Collections.ObjectModel;
using System.Reactive;
using ReactiveUI;
using IxmeRen.MessageBoxManager.Base;
using IxmeRen.MessageBoxManager.Enums;
using IxmeRen.MessageBoxManager.Models;
using IxmeRen.MessageBoxManager.ViewModels.Buttons;

namespace IxmeRen.MessageBoxManager.ViewModels.Base;

public abstract class MsBoxWithButtonsViewModelBase : MsBoxViewModelBase, IResult<ButtonResult>
{
    public ButtonResult ButtonResult { get; private set; }

    public ReactiveCommand<MessageBoxButtonViewModel, Unit> ButtonClickCommand { get; }

    public ObservableCollection<MessageBoxButtonViewModel> CentralButtons { get; } = new();
    public ObservableCollection<MessageBoxButtonViewModel> RightButtons { get; } = new();

    public int ButtonsCount => CentralButtons.Count + RightButtons.Count;

    public MsBoxWithButtonsViewModelBase()
    {
        // Wraps ButtonClick in one command that every button can bind to, passing its own view
        // model as the parameter.
        ButtonClickCommand = ReactiveCommand.Create<MessageBoxButtonViewModel>(ButtonClick);
    }

    public ButtonResult GetResult() => ButtonResult;

    /// <summary>
    /// Overrides that skip the base call leave ButtonResult, and so GetResult, at its earlier
    /// value.
    /// </summary>
    protected virtual void ButtonClick(MessageBoxButtonViewModel button)
    {
        ButtonResult = button.ButtonResult;
    }

    internal void SetButtons(ButtonEnum paramsButtonDefinitions)
    {
        // Taken before anything is added so the end check can tell whether any flag matched;
        // buttons already present are kept and new ones are appended after them.
        var originalButtons = ButtonsCount;

        // Buttons are appended in the fixed order of these checks, not in any order implied by the
        // flags value.
        if (ContainButton(paramsButtonDefinitions, ButtonEnum.RightOk))
            SetButton(MessageBoxButtonBuilder.BuildOkButton(ButtonLocation.Right));
        if (ContainButton(paramsButtonDefinitions, ButtonEnum.RightPurpleOk))
            SetButton(MessageBoxButtonBuilder.BuildPurpleOkButton());
        if (ContainButton(paramsButtonDefinitions, ButtonEnum.Open))
            SetButton(MessageBoxButtonBuilder.BuildOpenButton());
        if (ContainButton(paramsButtonDefinitions, ButtonEnum.Abort))
            SetButton(MessageBoxButtonBuilder.BuildAbortButton());
        if (ContainButton(paramsButtonDefinitions, ButtonEnum.Cancel))
            SetButton(MessageBoxButtonBuilder.BuildCancelButton());
        if (ContainButton(paramsButtonDefinitions, ButtonEnum.ShowReport))
            SetButton(MessageBoxButtonBuilder.BuildShowReportButton());
        if (ContainButton(paramsButtonDefinitions, ButtonEnum.LogIn))
            SetButton(MessageBoxButtonBuilder.BuildLogInButton());
        // This single flag adds two buttons, Yes first and then No.
        if (ContainButton(paramsButtonDefinitions, ButtonEnum.YesNo))
        {
            SetButton(MessageBoxButtonBuilder.BuildYesButton());
            SetButton(MessageBoxButtonBuilder.BuildNoButton());
        }

        if (ContainButton(paramsButtonDefinitions, ButtonEnum.CenterOk))
            SetButton(MessageBoxButtonBuilder.BuildOkButton(ButtonLocation.Center));
        if (ContainButton(paramsButtonDefinitions, ButtonEnum.CenterEnjoyNoLimitations))
            SetButton(MessageBoxButtonBuilder.BuildNoLimitationsButton());
        if (ContainButton(paramsButtonDefinitions, ButtonEnum.CenterUpgradeToUltimatePlan))
            SetButton(MessageBoxButtonBuilder.BuildUpgradeButton());
        if (ContainButton(paramsButtonDefinitions, ButtonEnum.SuggestIxmeRenImprovement))
        {
            SetButton(MessageBoxButtonBuilder.BuildSuggestButton());
            SetButton(MessageBoxButtonBuilder.BuildCenterWhiteOkButton());
        }

        // A value with none of the checked flags set adds nothing and throws. A button whose
        // location is neither Center nor Right is also not counted.
        if (originalButtons == ButtonsCount)
        {
            throw new ArgumentOutOfRangeException(nameof(paramsButtonDefinitions), paramsButtonDefinitions, null);
        }
    }

    internal void SetButton(MessageBoxButtonViewModel button)
    {
        // Only Center and Right are placed; any other location adds the button to neither
        // collection.
        switch (button.Location)
        {
            case ButtonLocation.Center:
                CentralButtons.Add(button);
                break;
            case ButtonLocation.Right:
                RightButtons.Add(button);
                break;
        }
    }

    /// <summary>
    /// True only when every bit of originalButton is set in button; e.g. button 0b0110 with
    /// originalButton 0b0010 gives 0b0010, a match, while originalButton 0b1000 gives 0, no match.
    /// </summary>
    private static bool ContainButton(ButtonEnum button, ButtonEnum originalButton) => (button & originalButton) == originalButton;
}
