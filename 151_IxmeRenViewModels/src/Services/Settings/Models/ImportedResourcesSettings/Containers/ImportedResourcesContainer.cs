using System.Collections.Concurrent;
using System.Collections.Generic;

namespace IxmeRen.ViewModels.Services.Settings.Models.ImportedResourcesSettings.Containers;

/// <summary>
/// The imported resources read at start, by the file that keeps them, so that the sources and the
/// settings share one list per file.
/// </summary>
public static class ImportedResourcesContainer<T> where T : ImportedResourceBase
{
    private static readonly ConcurrentDictionary<string, List<T>> _resources = new();

    public static List<T> Get(string filePath) => _resources.GetOrAdd(filePath, _ => new List<T>());

    public static void Set(string filePath, List<T> resources) => _resources[filePath] = resources ?? new List<T>();
}
