using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.Abstractions.Localization;
using IxmeRen.ViewModels.ViewModels.SectionViewModels;

namespace IxmeRen.Views.Views;

/// <summary>
/// View of the page where user can choose chart services.
/// </summary>
public class ChartsChoosePage : UserControl
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ChartsChoosePage"/> class.
    /// </summary>
    public ChartsChoosePage()
    {
        // Loads the XAML layout; without this call the page stays empty, with no back button,
        // heading or service logos.
        this.InitializeComponent();
    }

    /// <summary>
    /// Loads the page layout.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
