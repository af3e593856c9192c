/*
 * A control that binds the Left arrow key to stepping the main page back through the app's global
 * navigation container. The binding list is rebuilt each time the control joins the visual tree,
 * then the base attach logic runs.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Logging;
using Avalonia.Markup.Xaml;
using ReactiveUI;
using System.Collections.Generic;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Services.Navigation.Base;

namespace IxmeRen.Views.Controls;

public class NavigationBackFaqControl : KeyBindingsUserControl
{
    protected override void OnAttachedToVisualTree(VisualTreeAttachmentEventArgs e)
    {
        // A fresh list and command are created on every attach, so re-attaching replaces rather
        // than adds bindings only as far as SetKeyBindings does.
        SetKeyBindings(new List<KeyBinding>
        {
            new KeyBinding
            {
                // The target page comes from the static GlobalContainer, not from this control's
                // DataContext, so the key works whatever view model is bound.
                Command = ReactiveCommand.Create(() => GlobalContainer.NavigationContainer.MainPage.NavigateBack()),
                Gesture = new KeyGesture(Key.Left)
            }
        });
        
        base.OnAttachedToVisualTree(e);
    }
}
