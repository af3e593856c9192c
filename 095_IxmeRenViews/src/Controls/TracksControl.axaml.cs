/*
 * Defines an Avalonia user control that exposes a track list, visibility settings for media item
 * info, a sorting context and drop-down commands as bindable properties, then loads its XAML
 * layout. The four direct properties keep their values in private fields and raise change
 * notifications through SetAndRaise. IsDropDownVisible is a styled property held in Avalonia's
 * value store instead. The constructor runs InitializeComponent, which also looks up the named
 * child elements.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Avalonia;
using Avalonia.Markup.Xaml;
using IxmeRen.ViewModels.Helper.MediaItemsVisibility;
using IxmeRen.Abstractions.Collections.Interfaces;
using IxmeRen.ViewModels.ViewModels.CommandViewModels.Base;
using Avalonia.Controls;
using IxmeRen.Views.Controls.Base;

namespace IxmeRen.Views.Controls;

public class TracksControl : TabUserControlBase
{
    /// <summary>
    /// The getter and setter lambdas route through the CLR property, so bindings read and write the
    /// private field directly.
    /// </summary>
    public static readonly DirectProperty<TracksControl, IEnumerable> TracksProperty =
        AvaloniaProperty.RegisterDirect<TracksControl, IEnumerable>(nameof(Tracks), o => o.Tracks, (o, v) => o.Tracks = v);

    public static readonly DirectProperty<TracksControl, VisibilityOfMediaItemInfo> VisibilityOfMediaItemInfoProperty =
        AvaloniaProperty.RegisterDirect<TracksControl, VisibilityOfMediaItemInfo>(nameof(VisibilityOfMediaItemInfo), o => o.VisibilityOfMediaItemInfo, (o, v) => o.VisibilityOfMediaItemInfo = v);

    public static readonly DirectProperty<TracksControl, ISortingContext> SortingContextProperty =
        AvaloniaProperty.RegisterDirect<TracksControl, ISortingContext>(nameof(SortingContext), o => o.SortingContext, (o, v) => o.SortingContext = v);

    public static readonly DirectProperty<TracksControl, IEnumerable<CommandViewModelBase>> DropDownCommandsProperty =
        AvaloniaProperty.RegisterDirect<TracksControl, IEnumerable<CommandViewModelBase>>(nameof(DropDownCommands), o => o.DropDownCommands, (o, v) => o.DropDownCommands = v);

    /// <summary>
    /// As a styled property it can be set by styles as well as bindings, and it defaults to false.
    /// </summary>
    public static readonly StyledProperty<bool> IsDropDownVisibleProperty =
        AvaloniaProperty.Register<TracksControl, bool>(nameof(IsDropDownVisible));
    
    /// <summary>
    /// Starts as an empty array, so the list has an empty sequence instead of null before anything
    /// is bound.
    /// </summary>
    private IEnumerable _tracks = Array.Empty<global::IxmeRen.ViewModels.Models.MusicItems.IxmeRenTrack>();
    private VisibilityOfMediaItemInfo _visibilityOfMediaItemInfo;
    private ISortingContext _sortingContext;
    private IEnumerable<CommandViewModelBase> _dropDownCommands;

    /// <summary>
    /// Assigned in InitializeComponent and left null if no name scope exists or no element carries
    /// the matching name.
    /// </summary>
    internal UserControl TracksRootControl;
    internal Grid HeaderContainer;
    internal ListBox Items;

    public TracksControl()
    {
        InitializeComponent();
    }
        
    public IEnumerable Tracks
    {
        get => _tracks;
        // SetAndRaise raises a change notification only when the new value differs from the stored
        // one.
        set => SetAndRaise(TracksProperty, ref _tracks, value);
    }

    public VisibilityOfMediaItemInfo VisibilityOfMediaItemInfo
    {
        get => _visibilityOfMediaItemInfo;
        set => SetAndRaise(VisibilityOfMediaItemInfoProperty, ref _visibilityOfMediaItemInfo, value);
    }

    public ISortingContext SortingContext
    {
        get => _sortingContext;
        set => SetAndRaise(SortingContextProperty, ref _sortingContext, value);
    }

    public IEnumerable<CommandViewModelBase> DropDownCommands
    {
        get => _dropDownCommands;
        set => SetAndRaise(DropDownCommandsProperty, ref _dropDownCommands, value);
    }

    public bool IsDropDownVisible
    {
        get => GetValue(IsDropDownVisibleProperty);
        set => SetValue(IsDropDownVisibleProperty, value);
    }

    /// <summary>
    /// With loadXaml false the XAML is not loaded, but the named elements are still looked up in
    /// any name scope already present.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
        TracksRootControl = this.FindNameScope()?.Find<UserControl>("TracksRootControl");
        HeaderContainer = this.FindNameScope()?.Find<Grid>("HeaderContainer");
        Items = this.FindNameScope()?.Find<ListBox>("Items");
    }
}
