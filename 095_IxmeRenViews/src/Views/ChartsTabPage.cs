using Avalonia.Controls;
using Avalonia.Data;
using IxmeRen.Views.Controls;

namespace IxmeRen.Views.Views;

/// <summary>
/// The page of a chart source's charts, shown as tiles. Its DataContext is the main view model, as
/// NavigationBuilder registers it.
/// </summary>
public class ChartsTabPage : UserControl
{
    public ChartsTabPage()
    {
        var charts = new ChartsControl();
        charts.Bind(ChartsControl.SelectedTabProperty!, new Binding("ChartsVM.ChartsTab"));
        Content = charts;
    }
}
