/*
 * Avalonia user control whose constructor loads its paired XAML markup; warning 1591 (missing XML
 * documentation) is silenced for the file.
 */
#pragma warning disable 1591

namespace IxmeRen.Views.Views.SelectPages.Transfer
{
    using Avalonia.Controls;
    using Avalonia.Markup.Xaml;
    
    public class SelectSonosSpeakerPage : global::Avalonia.Controls.UserControl
    {
        public  SelectSonosSpeakerPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passing false skips AvaloniaXamlLoader.Load, so none of the XAML markup is applied to
        /// this control.
        /// </summary>
        public  void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
            {
                AvaloniaXamlLoader.Load(this);
            }
        }
    }
}

#pragma warning restore 1591
