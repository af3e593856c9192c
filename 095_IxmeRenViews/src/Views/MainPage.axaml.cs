/*
 * Builds in code the item template for a list of services. Each item is a tip control wrapping a
 * text-only button. The button's command comes from the enclosing ListBox's data context, and its
 * command parameter is the item itself. Inside the button, a 70-pixel grid stacks a logo template,
 * a small state dot and a favourite button in its first cell. The dot's fill is switched by data
 * triggers on the item's authorization state.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Shapes;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using Avalonia.Xaml.Interactions.Core;
using Avalonia.Xaml.Interactivity;
using IxmeRen.Views.Controls;
using IxmeRen.Views.Views.Templates.ServiceAdditionalInfoTemplates;
using IxmeRen.Views.Views.Templates.ServiceAdditionalInfoTemplates.Base;

namespace IxmeRen.Views.Views
{
    public partial class MainView : UserControl
    {
        /// <summary>
        /// Items panel for the service list, so entries stack in a StackPanel.
        /// </summary>
        private static readonly FuncTemplate<Panel?> ServicesItemsPanelTemplate =
            new FuncTemplate<Panel?>(() => new StackPanel());

        /// <summary>
        /// The item and scope arguments are ignored. Every generated control takes its values from
        /// bindings resolved against the data context of the container it is placed in.
        /// </summary>
        private static readonly FuncDataTemplate<object> ServiceItemTemplate =
            new FuncDataTemplate<object>((item, scope) => BuildServiceItem());

        private static Control BuildServiceItem()
        {
            var tip = new ControlWithTipControl();
            tip.Bind(ControlWithTipControl.TextProperty, new Binding("Name"));

            var button = new Button();
            button.Classes.Add("TextOnly");
            // The command lives on the list's data context, not on the service item. The binding
            // therefore climbs to the nearest ListBox ancestor and reads SelectServiceCommand from
            // its DataContext.
            button.Bind(Button.CommandProperty, new Binding("DataContext.SelectServiceCommand")
            {
                RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor)
                {
                    AncestorType = typeof(ListBox)
                }
            });
            // A path-less Binding yields the item's own DataContext, so the clicked service object
            // becomes the command argument.
            button.Bind(Button.CommandParameterProperty, new Binding());
            tip.Content = button;

            var grid = new Grid
            {
                Width = 70d,
                Height = 70d
            };
            grid.ColumnDefinitions = new ColumnDefinitions
            {
                new ColumnDefinition(new GridLength(70d, GridUnitType.Pixel))
            };
            grid.RowDefinitions = new RowDefinitions
            {
                new RowDefinition(new GridLength(70d, GridUnitType.Pixel)),
                new RowDefinition(new GridLength(35d, GridUnitType.Pixel))
            };
            button.Content = grid;

            var logo = new LeftSideBarServiceAdditionalInfoTemplate();
            grid.Children.Add(logo);
            Grid.SetRow(logo, 0);
            logo.Bind(ServiceAdditionalInfoContentControlBase.ServiceAuthorizingStateProperty,
                new Binding("ServiceInfo.ServiceAuthorizingState"));
            logo.Bind(LeftSideBarServiceAdditionalInfoTemplate.LeftSideBarLogoKeyProperty,
                new Binding("LeftSideBarLogoKey"));

            // The dot, logo and favourite button all share cell (0,0). Alignment and margins pin
            // the dot to the bottom-right corner and the favourite button to the bottom-left
            // corner over the logo.
            var stateDot = new Ellipse();
            grid.Children.Add(stateDot);
            stateDot.Height = 9d;
            stateDot.Width = 9d;
            Grid.SetRow(stateDot, 0);
            Grid.SetColumn(stateDot, 0);
            stateDot.VerticalAlignment = VerticalAlignment.Bottom;
            stateDot.HorizontalAlignment = HorizontalAlignment.Right;
            stateDot.Margin = new Thickness(0d, 3d, 3d, 0d);
            stateDot.Stroke = Brushes.Black;
            stateDot.StrokeThickness = 1d;
            // One trigger is added per known state. If AuthorizationState matches none of these
            // values, no action runs and Fill keeps its previous value.
            AddStateFill(stateDot, "Needless", Color.FromUInt32(0xFF808080));
            AddStateFill(stateDot, "Unlogged", Color.FromUInt32(0xFFFF0000));
            AddStateFill(stateDot, "Logged", Color.FromUInt32(0xFF49FF29));

            var favourite = new FavouriteButton();
            grid.Children.Add(favourite);
            Grid.SetRow(favourite, 0);
            Grid.SetColumn(favourite, 0);
            favourite.VerticalAlignment = VerticalAlignment.Bottom;
            favourite.HorizontalAlignment = HorizontalAlignment.Left;
            favourite.Margin = new Thickness(0d, 0d, 0d, -4d);

            return tip;
        }

        /// <summary>
        /// Makes Fill switch to a new brush of the given color whenever the bound
        /// ServiceInfo.AuthorizationState equals the given state string.
        /// </summary>
        private static void AddStateFill(Ellipse target, string state, Color color)
        {
            var trigger = new DataTriggerBehavior();
            trigger.Bind(DataTriggerBehavior.BindingProperty, new Binding("ServiceInfo.AuthorizationState"));
            trigger.Value = state;
            trigger.Actions.Add(new ChangePropertyAction
            {
                PropertyName = "Fill",
                Value = new SolidColorBrush { Color = color }
            });
            // Adding the trigger to the ellipse's attached behavior collection ties it to that
            // element, so its binding evaluates against the ellipse's data context.
            Interaction.GetBehaviors(target).Add(trigger);
        }
    }
}
