/*
 * Avalonia user control loading its XAML and caching its named progress bar.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views;

public class WelcomeGifPage : UserControl
{
    internal ProgressBar Progress;

    public WelcomeGifPage()
    {
        InitializeComponent();
    }

    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }

        var nameScope = this.FindNameScope();
        Progress = nameScope?.Find<ProgressBar>("Progress");
    }
}
