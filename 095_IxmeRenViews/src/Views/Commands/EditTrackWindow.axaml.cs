/*
 * Window derived from CommandWindowBase whose constructor loads its layout from the matching XAML
 * markup.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.Views.ViewModels;
using IxmeRen.Views.Views.Commands.Base;

namespace IxmeRen.Views.Views.Commands;

public class EditTrackWindow : CommandWindowBase
{
    public EditTrackWindow()
    {
        InitializeComponent();
    }

#region Avalonia Required Methods, do not change
    /// <summary>
    /// Only loadXaml is read here; passing false skips loading, so the window gets none of its
    /// XAML-defined controls.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true, bool attachDevTools = true)
    {
	    if (loadXaml)
	    {
		    AvaloniaXamlLoader.Load(this);
	    }
    }
 #endregion
}
