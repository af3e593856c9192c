/*
 * Builds a ProgressBar's control template in code. The result is a Grid holding a rounded track,
 * and the track's panel stacks a determinate and an indeterminate indicator. Both indicators are
 * registered in the template's name scope under their PART_ names so they can be found by name.
 * Colours come from dynamic resources, so a change to those resources restyles the bar.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Threading;
using IxmeRen.AppEnvironment;
using IxmeRen.Navigation;
using IxmeRen.Settings;
using ReactiveUI;
using Sentry;

namespace IxmeRen.Views.Views;

public partial class MainView : UserControl
{
    private static Control BuildProgressBarTemplate(ProgressBar progressBar, INameScope nameScope)
    {
        var indicator = new Border { Name = "PART_Indicator" };
        // Setting Name alone does not add the element to the template's scope, so this explicit
        // registration is what makes it findable.
        nameScope.Register("PART_Indicator", indicator);
        indicator[!Border.BackgroundProperty] = new DynamicResourceExtension("ProgressBarUpperLayerColor");
        // Binds to the bar that the template is applied to (an element name can't be resolved while the
        // template is built). With the indeterminate indicator's opposite binding, exactly one indicator shows at a time.
        indicator[!Visual.IsVisibleProperty] = new Binding("!IsIndeterminate") { RelativeSource = new RelativeSource(RelativeSourceMode.TemplatedParent) };

        var indeterminateIndicator = new Border { Name = "PART_IndeterminateIndicator" };
        nameScope.Register("PART_IndeterminateIndicator", indeterminateIndicator);
        indeterminateIndicator[!Border.BackgroundProperty] = new DynamicResourceExtension("ProgressBarUpperLayerColor");
        // This indicator shows only while the bar is indeterminate.
        indeterminateIndicator[!Visual.IsVisibleProperty] = new TemplateBinding(ProgressBar.IsIndeterminateProperty);

        var track = new Border
        {
            Child = new Panel
            {
                Children = { indicator, indeterminateIndicator }
            }
        };
        // Zero padding lets the indicators fill the track edge to edge.
        track.SetValue(Decorator.PaddingProperty, new Thickness(0, 0, 0, 0), BindingPriority.Template);
        track.SetValue(Border.CornerRadiusProperty, new CornerRadius(4, 4, 4, 4), BindingPriority.Template);
        track[!Border.BackgroundProperty] = new DynamicResourceExtension("ProgressBarBottomLayerColor");
        // The track's border follows the ProgressBar's own BorderThickness.
        track[!Border.BorderThicknessProperty] = new TemplateBinding(TemplatedControl.BorderThicknessProperty);

        return new Grid
        {
            Children = { track }
        };
    }
}
