/*
 * Page control that loads its markup, then fetches the ListBox named HorizontalList.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views;

public class ExplorePage : UserControl
{
    public ExplorePage()
    {
        InitializeComponent();
    }

    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
        HorizontalList = this.FindNameScope()?.Find<ListBox>("HorizontalList");
    }

    /// <summary>
    /// Stays null if no name scope or matching ListBox is found.
    /// </summary>
    internal ListBox HorizontalList;
}
