/*
 * Defines a content control that shows a source list and a destination list of music models, each
 * with its own header text and sorting context, plus a label for when there are no items. The
 * plain header and label strings are styled properties, so they can be set from styles or
 * bindings. The two item collections and two sorting contexts are direct properties backed by
 * private fields. The constructor loads the control's XAML markup and then looks up one named
 * child in its name scope.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Presenters;
using Avalonia.Controls.Templates;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Xaml.Interactivity;
using IxmeRen.Abstractions.Behaviours;
using IxmeRen.Abstractions.Collections.Interfaces;
using IxmeRen.Abstractions.Localization;
using IxmeRen.ViewModels.Models.AutoSyncModels;
using IxmeRen.ViewModels.Models.MusicItems.Base;
using IxmeRen.ViewModels.ViewModels.PageViewModels;
using IxmeRen.Views.ColumnSorter;
using IxmeRen.Views.Controls.Base;
using System.Collections.Generic;
using IxmeRen.Views.Controls.DropDownButton.Controls;

namespace IxmeRen.Views.Controls.AutosyncControls.Templates;

public class AutoSyncItemsTemplate : ContentControl
{
	public string? SourceItemsHeader
	{
		get => GetValue(SourceItemsHeaderProperty);
		set => SetValue(SourceItemsHeaderProperty, value);
	}

	public string? DestinationItemsHeader
	{
		get => GetValue(DestinationItemsHeaderProperty);
		set => SetValue(DestinationItemsHeaderProperty, value);
	}

	public string? NoItemsLabel
	{
		get => GetValue(NoItemsLabelProperty);
		set => SetValue(NoItemsLabelProperty, value);
	}

	private IEnumerable<IxmeRenModelBase>? _sourceItems;
	public IEnumerable<IxmeRenModelBase>? SourceItems
	{
		get => _sourceItems;
		// SetAndRaise stores the value in the field and raises a property change only when the new
		// value differs from the old one, so bindings see each real change once.
		set => SetAndRaise(SourceItemsProperty, ref _sourceItems, value);
	}

	private ISortingContext? _sourceItemsSortingContext;
	public ISortingContext? SourceItemsSortingContext
	{
		get => _sourceItemsSortingContext;
		set => SetAndRaise(SourceItemsSortingContextProperty, ref _sourceItemsSortingContext, value);
	}

	private IEnumerable<IxmeRenModelBase>? _destinationItems;
	public IEnumerable<IxmeRenModelBase>? DestinationItems
	{
		get => _destinationItems;
		set => SetAndRaise(DestinationItemsProperty, ref _destinationItems, value);
	}

	private ISortingContext? _destinationItemsSortingContext;
	public ISortingContext? DestinationItemsSortingContext
	{
		get => _destinationItemsSortingContext;
		set => SetAndRaise(DestinationItemsSortingContextProperty, ref _destinationItemsSortingContext, value);
	}

	/// <summary>
	/// Stays null if no name scope is found, if loading is skipped and nothing else registers the
	/// name, or if the named element is not a ContentControl.
	/// </summary>
	internal ContentControl? AutosyncRootItemsTemplate;

	/// <summary>
	/// Public constants for the sorter button names, so other code can use them without repeating
	/// the string literals.
	/// </summary>
	public const string SourceItemsButtonName = "SourceItemsSorter";
	public const string DestinationItemsButtonName = "DestinationItemsSorter";

	public static readonly StyledProperty<string?> SourceItemsHeaderProperty =
		AvaloniaProperty.Register<AutoSyncItemsTemplate, string?>(nameof(SourceItemsHeader));

	public static readonly StyledProperty<string?> DestinationItemsHeaderProperty =
		AvaloniaProperty.Register<AutoSyncItemsTemplate, string?>(nameof(DestinationItemsHeader));

	public static readonly StyledProperty<string?> NoItemsLabelProperty =
		AvaloniaProperty.Register<AutoSyncItemsTemplate, string?>(nameof(NoItemsLabel));

	/// <summary>
	/// Registering both a getter and a setter lets bindings read and write the collection through
	/// the same private field the CLR property uses.
	/// </summary>
	public static readonly DirectProperty<AutoSyncItemsTemplate, IEnumerable<IxmeRenModelBase>?> SourceItemsProperty =
		AvaloniaProperty.RegisterDirect<AutoSyncItemsTemplate, IEnumerable<IxmeRenModelBase>?>(
			nameof(SourceItems),
			o => o.SourceItems,
			(o, v) => o.SourceItems = v);

	public static readonly DirectProperty<AutoSyncItemsTemplate, ISortingContext?>
		SourceItemsSortingContextProperty =
			AvaloniaProperty.RegisterDirect<AutoSyncItemsTemplate, ISortingContext?>(
				nameof(SourceItemsSortingContext),
				o => o.SourceItemsSortingContext,
				(o, v) => o.SourceItemsSortingContext = v);

	public static readonly DirectProperty<AutoSyncItemsTemplate, IEnumerable<IxmeRenModelBase>?>
		DestinationItemsProperty =
			AvaloniaProperty.RegisterDirect<AutoSyncItemsTemplate, IEnumerable<IxmeRenModelBase>?>(
				nameof(DestinationItems),
				o => o.DestinationItems,
				(o, v) => o.DestinationItems = v);

	public static readonly DirectProperty<AutoSyncItemsTemplate, ISortingContext?>
		DestinationItemsSortingContextProperty =
			AvaloniaProperty.RegisterDirect<AutoSyncItemsTemplate, ISortingContext?>(
				nameof(DestinationItemsSortingContext),
				o => o.DestinationItemsSortingContext,
				(o, v) => o.DestinationItemsSortingContext = v);

	public AutoSyncItemsTemplate()
	{
		InitializeComponent();
	}

	/// <summary>
	/// The lookup must run after the markup load, because the name scope and the named element come
	/// from the loaded XAML; with loadXaml false the lookup still runs against whatever scope
	/// already exists.
	/// </summary>
	public void InitializeComponent(bool loadXaml = true)
	{
		if (loadXaml)
		{
			AvaloniaXamlLoader.Load(this);
		}


		AutosyncRootItemsTemplate = this.FindNameScope()?.Find<ContentControl>("AutosyncRootItemsTemplate");
	}
}
