/*
 * Swaps resource dictionaries by group: it removes every included resource whose group equals the
 * new one's, then appends the new one, so each group keeps a single active entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Avalonia.Controls;
using IxmeRen.Views.Resources;

namespace IxmeRen.Views.Helpers;

public static class GroupedResourcesHelper
{
    public static void ReplaceResourcesByGroup(GroupedResourceInclude newResource, IList<IResourceProvider> resources)
    {
        // ToList snapshots the matches so removing from the list doesn't disturb the enumeration.
        foreach (var x in resources.OfType<GroupedResourceInclude>().Where(x => x.Group.Equals(newResource.Group)).ToList())
        {
            resources.Remove(x);
        }

        resources.Add(newResource);
    }
}
