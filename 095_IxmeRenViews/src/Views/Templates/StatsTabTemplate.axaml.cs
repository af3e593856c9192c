/*
 * Avalonia user control whose constructor loads the layout declared in its paired markup.
 */
using Avalonia.Controls;

namespace IxmeRen.Views.Views.Templates;

public partial class StatsTabTemplate : UserControl
{
    public StatsTabTemplate()
    {
        InitializeComponent();
    }
}
