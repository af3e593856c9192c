/*
 * Avalonia user control whose constructor builds its markup-defined layout through
 * InitializeComponent.
 */
using Avalonia.Controls;

namespace IxmeRen.Views.Views;

public partial class AutoSyncCreationPage : UserControl
{
    public AutoSyncCreationPage()
    {
        InitializeComponent();
    }
}
