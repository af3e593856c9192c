/*
 * Window built on CommandWindowBase whose constructor only loads the layout declared in its paired
 * AXAML markup.
 */
#pragma warning disable IDE0021

using IxmeRen.Views.Views.Commands.Base;

namespace IxmeRen.Views.Views.Commands;

public partial class EditPlaylistWindow : CommandWindowBase
{
    public EditPlaylistWindow()
    {
        // Must run before any control from the markup is used.
        InitializeComponent();
    }
}
