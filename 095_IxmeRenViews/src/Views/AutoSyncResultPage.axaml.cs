/*
 * Avalonia user control whose constructor fills itself from its matching XAML markup through
 * AvaloniaXamlLoader.
 */
using Avalonia.Controls;
using Avalonia;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Controls.Templates;
using Avalonia.Controls.Primitives;
using Avalonia.Animation;
using Avalonia.Animation.Easings;
using Avalonia.Layout;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using Avalonia.Media.Imaging;
using Avalonia.Styling;
using Avalonia.Data;
using System.Linq.Expressions;
using Avalonia.Media.Transformation;
using Avalonia.Controls.Metadata;
using Avalonia.Interactivity;
using Avalonia.Data.Core.Plugins;
using System.Security.Cryptography;
using System.Reactive.Disposables;
using IxmeRen.ViewModels.Models.MusicItems.Base;
using System.Reactive.Linq;
using DynamicData;
using DynamicData.Binding;

namespace IxmeRen.Views.Views;
public partial class AutoSyncResultPage : UserControl
{
	public AutoSyncResultPage()
	{
		// Loading happens here so the control's visual content exists as soon as construction
		// returns.
		InitializeComponent(true);
	}

	/// <summary>
	/// Passing false skips the load and leaves the control without the content its XAML defines.
	/// </summary>
	public void InitializeComponent(bool loadXaml = true)
	{
		if (loadXaml) {
			global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
		}
	}
}
