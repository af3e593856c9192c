/*
 * Abstract Avalonia base for controls that draw the ScottPlot chart of the selected stats tab. On
 * attach it finds the child named "Plot" and turns off pan, zoom and the context menu. It then
 * follows SelectedTab.Plot: each value is passed to the subclass's CreatePlot, loaded into the
 * AvaPlot, and given legend and caption colours. Changes to LegendColor or CaptionsColor recolour
 * the plot currently held. The tab subscription is disposed on detach.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Media;
using IxmeRen.ViewModels.Models.Enums;
using IxmeRen.ViewModels.Models.ServicesModels;
using IxmeRen.ViewModels.ViewModels.TabViewModels;
using IxmeRen.Views.Controls.TabControls.Interfaces;
using ReactiveUI;
using ScottPlot;
using ScottPlot.Avalonia;
using Color = System.Drawing.Color;

namespace IxmeRen.Views.Controls.Base;

public abstract class PlotUserControlBase : UserControl, ITabControl<StatsPlotContentTab>
{
    /// <summary>
    /// Styled properties let the hosting markup bind the tab, title and brushes, and WhenAnyValue
    /// in OnAttachedToVisualTree reacts when they change.
    /// </summary>
    public static readonly StyledProperty<StatsPlotContentTab> SelectedTabProperty =
        AvaloniaProperty.Register<PlotUserControlBase, StatsPlotContentTab>(nameof(SelectedTab));
    
    public static readonly StyledProperty<string> TitleProperty =
        AvaloniaProperty.Register<PlotUserControlBase, string>(nameof(Title));
    
    public static readonly StyledProperty<SolidColorBrush> LegendColorProperty =
        AvaloniaProperty.Register<PlotUserControlBase, SolidColorBrush>(nameof(LegendColor));
    
    public static readonly StyledProperty<SolidColorBrush> CaptionsColorProperty =
        AvaloniaProperty.Register<PlotUserControlBase, SolidColorBrush>(nameof(CaptionsColor));
    
    protected const int LegendFontSize = 20;
    /// <summary>
    /// Holds the SelectedTab.Plot subscription made on attach so that detach can end it.
    /// </summary>
    private IDisposable? _plotSubscription;
    
    public StatsPlotContentTab? SelectedTab
    {
        get => GetValue(SelectedTabProperty);
        set => SetValue(SelectedTabProperty, value);
    }

    public string? Title
    {
        get => GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    public SolidColorBrush? LegendColor
    {
        get => GetValue(LegendColorProperty);
        set => SetValue(LegendColorProperty, value);
    }

    public SolidColorBrush? CaptionsColor
    {
        get => GetValue(CaptionsColorProperty);
        set => SetValue(CaptionsColorProperty, value);
    }

    /// <summary>
    /// Both drawing colours dereference their brush with "!", so reading them while the brush is
    /// unset throws; UpdateLegendColors checks both brushes first.
    /// </summary>
    protected Color LegendDrawingColor => ConvertToSystemColor(LegendColor!.Color);
    protected Color CaptionsDrawingColor => ConvertToSystemColor(CaptionsColor!.Color);
    /// <summary>
    /// Read by UpdateLegendColors each time it re-enables the legend; GetInitialPlotInstance places
    /// its legend at LowerCenter whatever this holds.
    /// </summary>
    protected Alignment LegendAlignment { get; set; }
    protected AvaPlot? AvaPlot { get; set; }

    protected override void OnAttachedToVisualTree(VisualTreeAttachmentEventArgs e)
    {
        // The subclass's markup must contain an AvaPlot named "Plot", because ConfigurePlot and
        // SetPlot dereference it.
        AvaPlot = this.Find<AvaPlot>("Plot");
        
        ConfigurePlot();
        
        // WhenAnyValue emits the current value on subscription, so SetPlot runs at once for the
        // tab already selected, and again whenever the tab or its Plot changes.
        _plotSubscription = this.WhenAnyValue(x => x.SelectedTab!.Plot)
            .Subscribe(SetPlot);
        
        // Recolours whatever plot the AvaPlot holds at the moment the brush changes.
        this.WhenAnyValue(x => x.LegendColor).Subscribe(_ => UpdateLegendColors(AvaPlot.Plot));
        this.WhenAnyValue(x => x.CaptionsColor).Subscribe(_ => UpdateCaptionsColors(AvaPlot.Plot));
    }
    
    protected override void OnDetachedFromVisualTree(VisualTreeAttachmentEventArgs e)
    {
        _plotSubscription?.Dispose();
    }
    
    /// <summary>
    /// Called only when PlotData has at least one item.
    /// </summary>
    protected abstract Plot CreatePlot(IxmeRenPlot plot);

    private void SetPlot(IxmeRenPlot? plot)
    {
        // A missing tab, a null plot or empty PlotData all reset the control to a blank plot
        // instead of calling CreatePlot.
        if (plot?.PlotData == null || !plot.PlotData.Any())
        {
            AvaPlot!.Reset();
            return;
        }

        var initialPlot = CreatePlot(plot);

        // Reset loads the plot before recolouring, and UpdateLegendColors calls Reset again so the
        // new colours are shown.
        AvaPlot!.Reset(initialPlot);
        UpdateLegendColors(initialPlot);
        UpdateCaptionsColors(initialPlot);
    }
    
    protected void UpdateLegendColors(Plot plot)
    {
        // Nothing is recoloured until the legend and captions brushes are set, since the drawing
        // colours dereference them.
        if (LegendColor == null || CaptionsColor == null)
        {
            return;
        }
        
        // Legend(true, ...) switches the legend on and returns it for styling.
        var legend = plot.Legend(true, LegendAlignment);
        legend.FillColor = LegendDrawingColor;
        legend.FontColor = CaptionsDrawingColor;
        legend.OutlineColor = CaptionsDrawingColor;

        AvaPlot!.Reset(plot);
    }
    
    /// <summary>
    /// Subclasses recolour axis and label text here; the base adds no null check on the brushes
    /// before calling it.
    /// </summary>
    protected abstract void UpdateCaptionsColors(Plot plot);

    /// <summary>
    /// Gives an 800x600 plot with transparent figure and data backgrounds, so the control's own
    /// background shows through, and a bold legend at LegendFontSize.
    /// </summary>
    protected virtual Plot GetInitialPlotInstance()
    {
        var plot = new Plot(800, 600);
        
        plot.Style(Color.Transparent, Color.Transparent);
        
        var legend = plot.Legend(true, Alignment.LowerCenter);

        legend.FontBold = true;
        legend.FontSize = LegendFontSize;

        return plot;
    }

    /// <summary>
    /// Runs once per attach, before any plot is loaded.
    /// </summary>
    protected virtual void ConfigurePlot()
    {
        AvaPlot!.Configuration.Pan = false;
        AvaPlot.Configuration.Zoom = false;
        AvaPlot.ContextMenu = null;
    }

    /// <summary>
    /// Copies each channel directly; for example Avalonia (A 255, R 16, G 32, B 48) becomes
    /// System.Drawing ARGB (255, 16, 32, 48).
    /// </summary>
    protected static Color ConvertToSystemColor(Avalonia.Media.Color color)
    {
        return Color.FromArgb(color.A, color.R, color.G, color.B);
    }
}
