using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Helper.MusicItems;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.TabViewModels.Base;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.PageViewModels;

/// <summary>
/// The search across the sections, a section of the start page: a tab of tracks for each section that can search.
/// What is typed in the open tab's search box (a moment after the typing stops) is searched in every section; each
/// tab shows what its section found, or its error.
/// </summary>
public class GlobalSearchViewModel : SectionViewModelBase
{
    /// <summary>
    /// How long the typing must stop before the search starts.
    /// </summary>
    private static readonly TimeSpan TypingPause = TimeSpan.FromMilliseconds(600);

    private readonly Func<IEnumerable<SectionViewModelBase>> _sections;
    private readonly Dictionary<SectionViewModelBase, SearchTab> _tabs = new();
    private readonly Subject<string> _typed = new();
    private CancellationTokenSource _search;

    public GlobalSearchViewModel(Func<IEnumerable<SectionViewModelBase>> sections = null) : base("Global search", ServicesGroupKind.Catalogues)
    {
        _sections = sections ?? (() => MainViewModel?.Sections ?? Enumerable.Empty<SectionViewModelBase>());
        BackCommand = ReactiveCommand.Create(() => GlobalContainer.NavigationContainer?.MainPage?.NavigateBack());
        _typed.Throttle(TypingPause).ObserveOn(RxApp.MainThreadScheduler).Subscribe(query => _ = SearchAsync(query));
    }

    public override string PageKey => "GlobalSearchPage";

    public ReactiveCommand<Unit, Unit> BackCommand { get; }

    public override Task OnOpenedAsync()
    {
        RefreshTabs();
        return Task.CompletedTask;
    }

    /// <summary>
    /// Searches every section that can search for the query (a track's title, artist or both).
    /// </summary>
    public async Task SearchAsync(string query)
    {
        _search?.Cancel();
        var search = _search = new CancellationTokenSource();
        query = query?.Trim() ?? string.Empty;
        RefreshTabs();
        var probe = new IxmeRenTrack { Title = query };
        await Task.WhenAll(Tabs.OfType<SearchTab>().ToList().Select(tab => tab.SearchAsync(query, probe, search.Token)));
        if (!search.IsCancellationRequested && SelectedTab is not SearchTab { Tracks.Count: > 0 }
            && Tabs.OfType<SearchTab>().FirstOrDefault(x => x.Tracks.Count > 0) is { } found)
        {
            await SelectTabAsync(found);
        }
    }

    /// <summary>
    /// A tab for each section that can search now, signed in where it needs it (a section signed in since gets one,
    /// one signed out loses it).
    /// </summary>
    private void RefreshTabs()
    {
        var searchable = _sections().Where(x => x != this && x.CanSearch && !x.RequiresSignIn).ToList();
        foreach (var tab in Tabs.OfType<SearchTab>().Where(x => !searchable.Contains(x.Section)).ToList())
        {
            Tabs.Remove(tab);
            if (SelectedTab == tab)
            {
                SelectedTab = null;
            }
        }

        foreach (var section in searchable)
        {
            if (!_tabs.TryGetValue(section, out var tab))
            {
                _tabs[section] = tab = new SearchTab(section, this);
            }

            if (!Tabs.Contains(tab))
            {
                Tabs.Insert(Math.Min(searchable.IndexOf(section), Tabs.Count), tab);
            }
        }

        if (SelectedTab == null && Tabs.Count > 0)
        {
            SelectedTab = Tabs[0];
        }
    }

    /// <summary>
    /// A section's tab: the query that its search box holds and what the section found for it.
    /// </summary>
    private sealed class SearchTab : TabWithTracksViewModelBase
    {
        private readonly GlobalSearchViewModel _owner;
        private bool _isSettingQuery;

        public SearchTab(SectionViewModelBase section, GlobalSearchViewModel owner) : base(section.Name, "TracksTab")
        {
            Section = section;
            Service = section.ServiceInfo;
            BackCommand = owner.BackCommand;
            _owner = owner;
            IsLoaded = true;
        }

        public SectionViewModelBase Section { get; }

        public override bool IsEmpty => Tracks.Count == 0;

        public async Task SearchAsync(string query, IxmeRenTrack probe, CancellationToken token)
        {
            _isSettingQuery = true;
            SearchText = query;
            _isSettingQuery = false;
            EmptyText = string.Empty;
            if (query.Length == 0)
            {
                SelectedPlaylist = null;
                return;
            }

            IsLoading = true;
            try
            {
                var found = await Section.SearchTracksAsync(probe, token);
                if (!token.IsCancellationRequested)
                {
                    SelectedPlaylist = found.ToIxmeRenPlaylist(Title);
                }
            }
            catch (Exception exception) when (!token.IsCancellationRequested)
            {
                SelectedPlaylist = null;
                EmptyText = exception.Message;
            }
            finally
            {
                IsLoading = false;
            }
        }

        protected override void OnSearchTextChanged(string searchText)
        {
            base.OnSearchTextChanged(searchText);
            if (!_isSettingQuery)
            {
                _owner._typed.OnNext(searchText);
            }
        }
    }
}
