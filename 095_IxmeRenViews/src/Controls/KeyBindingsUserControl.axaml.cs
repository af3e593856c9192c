/*
 * Lets derived focusable user controls add a batch of key bindings to their KeyBindings
 * collection.
 */
using System.Collections.Generic;
using Avalonia.Input;

namespace IxmeRen.Views.Controls;

public class KeyBindingsUserControl : FocusableUserControl
{
    public KeyBindingsUserControl() { }
    protected void SetKeyBindings(IEnumerable<KeyBinding> keyBindings)
    {
        KeyBindings.AddRange(keyBindings);
    }
}
