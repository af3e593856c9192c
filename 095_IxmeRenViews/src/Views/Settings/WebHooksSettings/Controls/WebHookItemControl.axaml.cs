/*
 * Avalonia user control that loads its markup layout on construction and adds no behavior of its
 * own.
 */
using Avalonia.Controls;
namespace IxmeRen.Views.Views.Settings.WebHooksSettings.Controls;

public partial class WebHookItemControl : UserControl
{
    public WebHookItemControl()
    {
        InitializeComponent();
    }

    protected override void OnInitialized()
    {
        base.OnInitialized();
    }
}
