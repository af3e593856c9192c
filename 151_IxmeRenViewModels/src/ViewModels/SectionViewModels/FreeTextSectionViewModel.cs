using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Models.MusicItems.Base;
using IxmeRen.ViewModels.Services.MusicServices.Files;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.CommandViewModels.Base;
using IxmeRen.ViewModels.ViewModels.PageViewModels;
using IxmeRen.ViewModels.ViewModels.TabViewModels;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels;

/// <summary>
/// Pasted text, a track a line (the free text page): its tracks, as a playlist and as tracks, until the next
/// text is submitted.
/// </summary>
public class FreeTextSectionViewModel : SectionViewModelBase
{
    private ImportedContent _content = new();

    public FreeTextSectionViewModel() : base("Free text", ServicesGroupKind.Files)
    {
        LogoKey = LogoStyleKey.File;
        SmallLogoKey = LogoStyleKey.File;
        LeftSideBarLogoKey = LeftSideBarLogoKey.File;
        Input = new MoviesInputViewModel(SubmitAsync);
        var paste = new PasteCommand(this);
        foreach (var kind in new[] { MediaItemKind.Playlists, MediaItemKind.Tracks })
        {
            var tab = new MediaItemsTabViewModel(kind.ToString(), kind, () => Task.FromResult(ItemsOf(kind)))
            {
                Service = ServiceInfo
            };
            tab.Commands.Add(paste);
            Tabs.Add(tab);
        }
    }

    /// <summary>
    /// The free text page's view model: its submit reads the text.
    /// </summary>
    public MoviesInputViewModel Input { get; }

    /// <summary>
    /// Reads the text; text without tracks shows the error and leaves what was there.
    /// </summary>
    public async Task SubmitAsync(string text)
    {
        try
        {
            _content = FileReaders.FreeText(text);
        }
        catch (Exception exception)
        {
            ShowError(exception.Message);
            return;
        }

        GlobalContainer.NavigationContainer?.MainPage?.NavigateBack();
        await ReloadTabsAsync();
    }

    private IEnumerable<IxmeRenModelBase> ItemsOf(MediaItemKind kind) =>
        kind == MediaItemKind.Tracks ? _content.Tracks : _content.Playlists.Cast<IxmeRenModelBase>();

    /// <summary>
    /// Opens the free text page.
    /// </summary>
    private sealed class PasteCommand : CommandViewModelBase
    {
        private readonly FreeTextSectionViewModel _section;

        public PasteCommand(FreeTextSectionViewModel section) : base("Transfer from text", "Import")
        {
            _section = section;
        }

        public override Task ExecuteAsync(object parameter)
        {
            GlobalContainer.NavigationContainer?.MainPage?.PagesNavigation.NavigateTo("FreeText", _section.Input);
            return Task.CompletedTask;
        }
    }
}
