/*
 * Turns pasted web addresses into imported pages. ImportUrlCommand runs ImportUrlAsync, which
 * cleans the address and hands an ImportedWebUrl to the base class's ImportAsync. This class
 * overrides ReadAsync so that the base class gets a page's content by calling the reader given at
 * construction. The first constructor is the same as the second with the group set to web URLs.
 */
using System;
using System.Reactive;
using System.Threading.Tasks;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Services.Settings.Models.ImportedResourcesSettings;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels;

/// <summary>
/// A web site: the pages whose addresses the user pasted, read with the site's parser.
/// </summary>
public class WebUrlSectionViewModel : ImportedResourcesSectionViewModel<ImportedWebUrl>
{
    private readonly Func<string, Task<ImportedContent>> _reader;

    public WebUrlSectionViewModel(string name, Func<string, Task<ImportedContent>> reader,
        params (MediaItemKind Kind, string FilePath)[] categories) : this(name, ServicesGroupKind.WebUrls, reader, categories)
    {
    }

    public WebUrlSectionViewModel(string name, ServicesGroupKind group, Func<string, Task<ImportedContent>> reader,
        params (MediaItemKind Kind, string FilePath)[] categories) : base(name, group, categories)
    {
        _reader = reader;
        LogoKey = LogoStyleKey.WebUrl;
        SmallLogoKey = LogoStyleKey.WebUrl;
        LeftSideBarLogoKey = LeftSideBarLogoKey.WebUrl;
        ImportUrlCommand = ReactiveCommand.CreateFromTask<string, bool>(ImportUrlAsync);
    }

    /// <summary>
    /// Imports the page at the address given.
    /// </summary>
    public ReactiveCommand<string, bool> ImportUrlCommand { get; }

    public Task<bool> ImportUrlAsync(string url)
    {
        // Trimming first means an address of only spaces counts as empty. A null address stays
        // null, and IsNullOrEmpty then turns it down with false.
        url = url?.Trim();
        return string.IsNullOrEmpty(url)
            ? Task.FromResult(false)
            : ImportAsync(new ImportedWebUrl { Url = url, Name = url });
    }

    /// <summary>
    /// Only the address reaches the reader; the resource's Name is not passed.
    /// </summary>
    protected override Task<ImportedContent> ReadAsync(ImportedWebUrl resource) => _reader(resource.Url);
}
