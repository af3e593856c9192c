/*
 * Keeps combo boxes that share a group name from showing the same selected item. When one box's
 * selection changes, SelectedItemChanged collects the live boxes in its group and prunes collected
 * references. If another box holds the same item, that box receives the first item that no group
 * member has selected. GetOrCreateForRoot maps every root, and a null root, to the shared Default
 * instance.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Avalonia.Controls;
using Avalonia.Rendering;
using IxmeRen.Views.Controls.ComboBox;
using IxmeRen.Views.Helpers.GroupManagers.Base;

namespace IxmeRen.Views.Helpers.GroupManagers;

public class UniqueComboBoxGroupManager : GroupManagerBase<UniqueComboBox>
{
    static UniqueComboBoxGroupManager() => Default = new UniqueComboBoxGroupManager();

    public static UniqueComboBoxGroupManager GetOrCreateForRoot(IRenderRoot root)
    {
        if (root == null)
            return Default as UniqueComboBoxGroupManager;

        // The factory stores Default for each new root, so each root shares the one manager.
        return SRegisteredVisualRoots.GetValue(root, _ => Default) as UniqueComboBoxGroupManager;
    }

    public void SelectedItemChanged(UniqueComboBox uniqueComboBox)
    {
        // Strong references are gathered under the lock so that the boxes cannot be collected
        // while they are being compared.
        List<ComboBox> comboBoxes = [];

        lock (SRegisteredGroups)
        {
            var groupName = uniqueComboBox.GroupName;

            if (!SRegisteredGroups.TryGetValue(groupName, out var group))
                return;

            //cast to lost weak link
            foreach (var uniqBox in group)
                if (uniqBox.TryGetTarget(out var target))
                    comboBoxes.Add(target);

            for (var index = 0; index < group.Count;)
            {
                var comboBox = group[index];

                if (!comboBox.TryGetTarget(out var target))
                {
                    group.RemoveAt(index);
                    continue;
                }

                // The == on object compares references, so boxed value items never match. The
                // changed box always matches itself here, and ReplaceDuplicatedItem excludes it
                // before searching.
                if (uniqueComboBox.SelectedItem == target.SelectedItem)
                    ReplaceDuplicatedItem(uniqueComboBox, comboBoxes, uniqueComboBox.SelectedItem);

                index++;
            }

            if (group.Count == 0)
                SRegisteredGroups.TryRemove(groupName, out _);
        }
    }

    private void ReplaceDuplicatedItem(ComboBox selectedComboBox, List<ComboBox> comboBoxes, object newValue)
    {
        // Copying the list keeps the caller's list, which GetNotSelectedItem still needs in full,
        // unchanged.
        var avaliableComboBoxes = comboBoxes.ToList();
        avaliableComboBoxes.Remove(selectedComboBox);

        var foundComboBox = avaliableComboBoxes.FirstOrDefault(c => c.SelectedItem == newValue);

        if (foundComboBox == null)
            return;

        // If every item is already selected somewhere, GetNotSelectedItem returns null and the
        // other box's selection is cleared.
        foundComboBox.SelectedItem = GetNotSelectedItem(comboBoxes);
    }

    private object GetNotSelectedItem(List<ComboBox> comboBoxes)
    {
        var selectedItems = comboBoxes.Select(s => s.SelectedItem).ToList();

        // The candidates come from the first box's Items, which assumes the boxes in a group share
        // the same item set. First throws if the list is empty.
        var enumFirstItem = ((IEnumerable) comboBoxes.First().Items)
            .Cast<object>()
            .FirstOrDefault(item => !selectedItems.Contains(item));

        return enumFirstItem;
    }
}
