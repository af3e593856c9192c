#pragma warning disable 1591

namespace IxmeRen.Views.Views.CustomNotificationViews
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Avalonia.Generators.NameGenerator.AvaloniaNameGenerator", "11.0.3.0")]
    partial class PresetNotificationWindow : global::Avalonia.Controls.Window
    {
    }
}
#pragma warning restore 1591
