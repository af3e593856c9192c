using Avalonia.Controls;
using Avalonia.Data;
using IxmeRen.Views.Controls.Base;
using IxmeRen.Views.Views.Templates;

namespace IxmeRen.Views.Views;

/// <summary>
/// The page of an opened chart: the charts content template over the chart's tab of tracks. Its
/// DataContext is the main view model, as NavigationBuilder registers it.
/// </summary>
public class ChartsContentPage : UserControl
{
    public ChartsContentPage()
    {
        var template = new ChartsContentTemplate();
        template.Bind(TabUserControlBase.SelectedTabProperty, new Binding("ChartsVM.SelectedChartTab"));
        Content = template;
    }
}
