using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using IxmeRen.Abstractions;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Models.MusicItems.Base;
using IxmeRen.ViewModels.Services.Settings.Models.ImportedResourcesSettings;
using IxmeRen.ViewModels.Services.Settings.Models.ImportedResourcesSettings.Containers;
using IxmeRen.ViewModels.Services.Settings.Models.ImportedResourcesSettings.Interfaces;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.CommandViewModels.Base;
using IxmeRen.ViewModels.ViewModels.TabViewModels;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels;

/// <summary>
/// A source whose items come from what the user imported into it (files, web pages): each kind it has
/// (playlists, albums, artists, tracks) is a category kept in its own JSON file and a tab that shows what the
/// category's resources hold. Importing reads the resource; what it gives is added to the categories of the
/// kinds it holds and saved, so that it is there at the next start.
/// </summary>
public abstract partial class ImportedResourcesSectionViewModel<T> : SectionViewModelBase, IImportedResourcesService<T>
    where T : ImportedResourceBase
{
    private readonly List<(MediaItemKind Kind, ImportedResourcesCategory<T> Category)> _categories = new();
    private readonly Dictionary<string, ImportedContent> _contents = new();

    protected ImportedResourcesSectionViewModel(string name, ServicesGroupKind group,
        params (MediaItemKind Kind, string FilePath)[] categories) : base(name, group)
    {
        foreach (var (kind, filePath) in categories)
        {
            var category = new ImportedResourcesCategory<T>(kind.ToString(), filePath);
            foreach (var resource in ImportedResourcesContainer<T>.Get(filePath))
            {
                category.ImportedResources.Add(resource);
            }

            _categories.Add((kind, category));
            var tab = new MediaItemsTabViewModel(kind.ToString(), kind, () => LoadItemsAsync(kind, category));
            tab.Service = ServiceInfo;
            Tabs.Add(tab);
        }
    }

    public IEnumerable<ImportedResourcesCategory<T>> ImportedResourceCategories => _categories.Select(x => x.Category);

    /// <summary>
    /// The command that imports a resource, which every tab offers.
    /// </summary>
    protected void AddImportCommand(CommandViewModelBase command)
    {
        foreach (var tab in Tabs)
        {
            tab.Commands.Add(command);
        }
    }

    /// <summary>
    /// Reads a resource; it throws with the reader's error when the resource can't be read.
    /// </summary>
    protected abstract Task<ImportedContent> ReadAsync(T resource);

    /// <summary>
    /// Reads a new resource and adds it: to each category whose kind it holds, saved to the category's file,
    /// and the tabs read again. A resource that can't be read, or holds nothing, shows the error and adds
    /// nothing. True when it was added.
    /// </summary>
    public async Task<bool> ImportAsync(T resource)
    {
        ImportedContent content;
        try
        {
            IsLoading = true;
            content = await ReadAsync(resource);
            if (content == null || content.IsEmpty)
            {
                throw new InvalidOperationException($"Nothing to import was found in {resource.Location}.");
            }
        }
        catch (Exception exception)
        {
            ShowError(exception.Message);
            return false;
        }
        finally
        {
            IsLoading = false;
        }

        _contents[resource.Location] = content;
        if (content.Playlists.Count == 1)
        {
            resource.Name = content.Playlists[0].Title;
        }

        foreach (var (kind, category) in _categories)
        {
            if (ItemsOf(content, kind).Any() && category.ImportedResources.All(x => x.Location != resource.Location))
            {
                category.ImportedResources.Add(resource);
            }
        }

        Save();
        await ReloadTabsAsync();
        return true;
    }

    public async Task SaveAndReloadAsync()
    {
        Save();
        _contents.Clear();
        await ReloadTabsAsync();
    }

    private void Save()
    {
        foreach (var (_, category) in _categories)
        {
            var resources = category.ImportedResources.ToList();
            DataReadWriter.Save(category.FilePath, resources);
            ImportedResourcesContainer<T>.Set(category.FilePath, resources);
        }
    }

    /// <summary>
    /// The items of a kind of every resource of the category; a resource that can't be read any more is
    /// left out, and its error is the tab's empty text.
    /// </summary>
    private async Task<IEnumerable<IxmeRenModelBase>> LoadItemsAsync(MediaItemKind kind, ImportedResourcesCategory<T> category)
    {
        var items = new List<IxmeRenModelBase>();
        var errors = new List<string>();
        foreach (var resource in category.ImportedResources.ToList())
        {
            try
            {
                if (!_contents.TryGetValue(resource.Location, out var content))
                {
                    content = await ReadAsync(resource);
                    _contents[resource.Location] = content;
                }

                var resourceItems = ItemsOf(content, kind).ToList();
                // A resource of one playlist stands for it: the playlist shows the resource's name, which the
                // settings rename.
                if (resourceItems.Count == 1 && kind == MediaItemKind.Playlists && !string.IsNullOrEmpty(resource.Name))
                {
                    resourceItems[0].Title = resource.Name;
                }

                items.AddRange(resourceItems);
            }
            catch (Exception exception)
            {
                errors.Add(exception.Message);
            }
        }

        if (items.Count == 0 && errors.Count > 0)
        {
            throw new InvalidOperationException(string.Join(Environment.NewLine, errors));
        }

        return items;
    }

    private static IEnumerable<IxmeRenModelBase> ItemsOf(ImportedContent content, MediaItemKind kind) => kind switch
    {
        MediaItemKind.Playlists => content.Playlists,
        MediaItemKind.Albums => content.Albums,
        MediaItemKind.Artists => content.Artists,
        _ => content.Tracks
    };
}
