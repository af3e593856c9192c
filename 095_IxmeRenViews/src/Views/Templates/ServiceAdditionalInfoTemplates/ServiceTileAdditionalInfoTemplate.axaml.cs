/*
 * Builds this control's content by loading its paired XAML markup onto a
 * ServiceAdditionalInfoContentControlBase subclass, so layout lives in markup.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.Abstractions.Behaviours;
using IxmeRen.Abstractions.Localization;
using IxmeRen.Views.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Layout;
using Avalonia.Media;
using IxmeRen.Views.Views.Templates.ServiceAdditionalInfoTemplates.Base;
using IxmeRen.Views.Converters;
using ReactiveUI;
using System.Reactive.Disposables;
using Avalonia.Data;
using System.Reactive.Linq;
using Avalonia.Animation;

namespace IxmeRen.Views.Views.Templates.ServiceAdditionalInfoTemplates;

public partial class ServiceTileAdditionalInfoTemplate : ServiceAdditionalInfoContentControlBase
{
    public ServiceTileAdditionalInfoTemplate()
    {
        // The markup must load during construction; without it the control has no visual content.
        this.InitializeComponent();
    }

    /// <summary>
    /// AvaloniaXamlLoader.Load(this) fills this instance from the XAML paired with this class.
    /// </summary>
    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }
}
