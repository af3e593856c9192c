/*
 * Window that loads its XAML markup in the constructor, then looks up two named text boxes so
 * their fields are set only after loading.
 */
using System.Diagnostics.CodeAnalysis;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.Views.Views.Commands.Base;

namespace IxmeRen.Views.Views.Commands;

public class SplitWindow : CommandWindowBase
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    internal TextBox PlaylistToCreate;
    
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    internal TextBox SongsInList;

    public SplitWindow()
    {
        InitializeComponent();
    }
    
    [SuppressMessage("ReSharper", "RedundantAssignment")]
    public void InitializeComponent(bool loadXaml = true, bool attachDevTools = true)
    {
        if (loadXaml) 
        {
            AvaloniaXamlLoader.Load(this);
        }
        
        PlaylistToCreate = (this.FindNameScope()?.Find<TextBox>("PlaylistToCreate"))!;
        SongsInList = (this.FindNameScope()?.Find<TextBox>("SongsInList"))!;
    }
}
