/*
 * Code-behind for the stats tab content template; the constructor only loads its markup.
 */
using Avalonia.Controls;
using IxmeRen.Views.Controls.TabTemplates.Base;

namespace IxmeRen.Views.Controls.TabTemplates;

public partial class StatsTabContentTemplate : TabContentControlBase
{
    public StatsTabContentTemplate()
    {
        InitializeComponent();
    }
}
