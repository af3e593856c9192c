/*
 * Avalonia user control that loads its XAML markup when constructed and, on each attachment to the
 * visual tree, runs the quiz view model's initialization command.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using Avalonia.VisualTree;
using IxmeRen.ViewModels.ViewModels.PageViewModels;

namespace IxmeRen.Views.Views;

public class QuizPage : UserControl
{
    public QuizPage()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The attachment event args are passed as the command parameter, and the command runs before
    /// the base handler.
    /// </summary>
    protected override void OnAttachedToVisualTree(VisualTreeAttachmentEventArgs e)
    {
        (DataContext as QuizViewModel).InitializeQuizCommand.Execute(e);

        base.OnAttachedToVisualTree(e);
    }

    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml) AvaloniaXamlLoader.Load(this);
    }
}
