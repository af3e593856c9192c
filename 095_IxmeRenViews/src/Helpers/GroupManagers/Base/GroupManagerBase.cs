/*
 * Groups controls by group name, keeping each group as a list of weak references so that
 * registration does not keep a control alive. A static Default manager and a weak table from
 * render roots to managers let subclasses pick a manager for each visual root. Add and Remove lock
 * the group dictionary itself, so changes to the plain lists inside it are serialized.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Avalonia.Rendering;
using IxmeRen.Views.Interfaces;

namespace IxmeRen.Views.Helpers.GroupManagers.Base;

public abstract class GroupManagerBase<T> where T : class, IGroupedControl
{
    protected static GroupManagerBase<T> Default { get; set; }

    /// <summary>
    /// ConditionalWeakTable does not keep the render roots alive; an entry goes away when its root
    /// is collected.
    /// </summary>
    protected static readonly ConditionalWeakTable<IRenderRoot, GroupManagerBase<T>> SRegisteredVisualRoots = new();

    protected readonly ConcurrentDictionary<string, List<WeakReference<T>>> SRegisteredGroups = new();

    public void Add(T uniqueComboBox)
    {
        lock (SRegisteredGroups)
        {
            // The group name is read when the control is added; if the name changes later, Remove
            // must be called with the old name.
            var key = uniqueComboBox.GroupName;

            if (!SRegisteredGroups.TryGetValue(key, out var group))
            {
                group = new List<WeakReference<T>>();
                SRegisteredGroups.TryAdd(key, group);
            }

            group.Add(new WeakReference<T>(uniqueComboBox));
        }
    }

    public void Remove(T uniqueComboBox, string oldGroupName)
    {
        lock (SRegisteredGroups)
        {
            if (string.IsNullOrEmpty(oldGroupName) || !SRegisteredGroups.TryGetValue(oldGroupName, out var group))
                return;

            // Drops every reference to this control and every reference whose target has been
            // collected. The index advances only past live entries that point to a different
            // control.
            for (var index = 0; index < group.Count;)
            {
                var radioButtonRef = group[index];
                if (radioButtonRef.TryGetTarget(out var target) && target != uniqueComboBox)
                {
                    index++;
                    continue;
                }

                group.RemoveAt(index);
            }

            // Empty groups are removed so that the dictionary does not keep stale names.
            if (group.Count == 0)
                SRegisteredGroups.TryRemove(oldGroupName, out _);
        }
    }
}
