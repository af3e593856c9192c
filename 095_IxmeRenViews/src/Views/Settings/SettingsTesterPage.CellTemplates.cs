/*
 * Builds the cell and panel controls for the settings tester page's grid-like display, each nested
 * class exposing a static Build that returns a fresh control tree on every call. The cell
 * templates share one 2×2 Grid layout: a star-sized area for a bound TextBlock, plus a 2-pixel
 * column on the right and a 2-pixel row at the bottom for divider lines. Accent, header and
 * name/value cells differ only in which dividers they draw and in text size and colour. The panel
 * templates each return a horizontal StackPanel that lays its children out left to right.
 */
using System;

namespace IxmeRen.Views.Views.Settings;

public partial class SettingsTesterPage : global::Avalonia.Controls.UserControl
{
    /// <summary>
    /// Cell with both a right-hand vertical divider and a bottom horizontal divider, drawn with the
    /// same brush value as its text.
    /// </summary>
    class AccentCellTemplate
    {
        /// <summary>
        /// Returns a new Grid on each call, so no control instance is shared between cells.
        /// </summary>
        public static object Build(IServiceProvider prov) => new global::Avalonia.Controls.Grid
          {
            // The star column takes all width except the fixed 2 pixels, e.g. a 200-pixel cell
            // gives 198 to the text column and 2 to the divider column.
            ColumnDefinitions = new global::Avalonia.Controls.ColumnDefinitions
          {
            new global::Avalonia.Controls.ColumnDefinition(new global::Avalonia.Controls.GridLength(1.0, global::Avalonia.Controls.GridUnitType.Star)),
            new global::Avalonia.Controls.ColumnDefinition(new global::Avalonia.Controls.GridLength(2.0, global::Avalonia.Controls.GridUnitType.Pixel))
          }
            ,
            RowDefinitions = new global::Avalonia.Controls.RowDefinitions
          {
            // The bottom row is fixed at 2 pixels for the horizontal divider; the star row gets
            // the remaining height.
            new global::Avalonia.Controls.RowDefinition(new global::Avalonia.Controls.GridLength(1.0, global::Avalonia.Controls.GridUnitType.Star)),
            new global::Avalonia.Controls.RowDefinition(new global::Avalonia.Controls.GridLength(2.0, global::Avalonia.Controls.GridUnitType.Pixel))
          }
            ,
            Children = 
                    {
        new global::Avalonia.Controls.TextBlock
              {
                // Has no Grid.Row or Grid.Column set, so the TextBlock sits in cell (0,0). The
                // 7-pixel side margins leave 198 − 14 = 184 pixels of text width in a 200-pixel
                // cell.
                Background = new global::Avalonia.Media.Immutable.ImmutableSolidColorBrush(16777215),
                Margin = new global::Avalonia.Thickness(7.0, 0.0, 7.0, 0.0),
                VerticalAlignment = global::Avalonia.Layout.VerticalAlignment.Center,
                Foreground = new global::Avalonia.Media.Immutable.ImmutableSolidColorBrush(4291246162),
                FontSize = 16.0,
                [!global::Avalonia.Controls.TextBlock.TextProperty] = new global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension()
              },
        new global::Avalonia.Controls.Border
              {
                Background = new global::Avalonia.Media.Immutable.ImmutableSolidColorBrush(4291246162),
                Margin = new global::Avalonia.Thickness(0.0, 4.0, 0.0, 4.0),
                [global::Avalonia.Controls.Grid.ColumnProperty] = 1,
                VerticalAlignment = global::Avalonia.Layout.VerticalAlignment.Stretch,
                HorizontalAlignment = global::Avalonia.Layout.HorizontalAlignment.Stretch
              },
              new global::Avalonia.Controls.Border
              {
                // Set to row 1 and left in column 0, this border draws the horizontal divider
                // under the text. Its 4-pixel side margins inset it from both edges and keep it
                // clear of the vertical divider.
                Margin = new global::Avalonia.Thickness(4.0, 0.0, 4.0, 0.0),
                VerticalAlignment = global::Avalonia.Layout.VerticalAlignment.Stretch,
                HorizontalAlignment = global::Avalonia.Layout.HorizontalAlignment.Stretch,
                Background = new global::Avalonia.Media.Immutable.ImmutableSolidColorBrush(4291246162),
                [global::Avalonia.Controls.Grid.RowProperty] = 1
              }
            }
          }
          ;
    }
    /// <summary>
    /// Same grid as the accent cell, but it draws only the vertical divider; the 2-pixel bottom row
    /// is reserved yet left empty.
    /// </summary>
    class HeaderCellTemplate
    {
        public static object Build(IServiceProvider prov) => new global::Avalonia.Controls.Grid
          {
            ColumnDefinitions = new global::Avalonia.Controls.ColumnDefinitions
          {
            new global::Avalonia.Controls.ColumnDefinition(new global::Avalonia.Controls.GridLength(1.0, global::Avalonia.Controls.GridUnitType.Star)),
            new global::Avalonia.Controls.ColumnDefinition(new global::Avalonia.Controls.GridLength(2.0, global::Avalonia.Controls.GridUnitType.Pixel))
          }
            ,
            RowDefinitions = new global::Avalonia.Controls.RowDefinitions
          {
            new global::Avalonia.Controls.RowDefinition(new global::Avalonia.Controls.GridLength(1.0, global::Avalonia.Controls.GridUnitType.Star)),
            new global::Avalonia.Controls.RowDefinition(new global::Avalonia.Controls.GridLength(2.0, global::Avalonia.Controls.GridUnitType.Pixel))
          }
            ,
            Children = 
                    {
        new global::Avalonia.Controls.TextBlock
              {
                // The foreground uses the same brush value as the name and value cells, unlike the
                // accent cell's text.
                Foreground = new global::Avalonia.Media.Immutable.ImmutableSolidColorBrush(4294967295),
                Margin = new global::Avalonia.Thickness(7.0, 0.0, 7.0, 0.0),
                VerticalAlignment = global::Avalonia.Layout.VerticalAlignment.Center,
                FontSize = 16.0,
                [!global::Avalonia.Controls.TextBlock.TextProperty] = new global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension()
              },
        new global::Avalonia.Controls.Border
              {
                // The 3-pixel vertical margins make this divider 2 pixels longer than the accent
                // cell's, whose margins are 4 pixels.
                Background = new global::Avalonia.Media.Immutable.ImmutableSolidColorBrush(4291246162),
                Margin = new global::Avalonia.Thickness(0.0, 3.0, 0.0, 3.0),
                [global::Avalonia.Controls.Grid.ColumnProperty] = 1,
                VerticalAlignment = global::Avalonia.Layout.VerticalAlignment.Stretch,
                HorizontalAlignment = global::Avalonia.Layout.HorizontalAlignment.Stretch
              }
            }
          }
          ;
    }
    /// <summary>
    /// Horizontal StackPanel that places header items side by side, each at its own desired width.
    /// </summary>
    class HeaderPanelTemplate
    {
        public static object Build(IServiceProvider prov) => new global::Avalonia.Controls.StackPanel
          {
            Orientation = global::Avalonia.Layout.Orientation.Horizontal
          }
          ;
    }
    /// <summary>
    /// Draws no dividers, but keeps the same 2-pixel column and row as the other cells, so its text
    /// lines up with the header and accent cells above and beside it.
    /// </summary>
    class NameCellTemplate
    {
        public static object Build(IServiceProvider prov) => new global::Avalonia.Controls.Grid
          {
            ColumnDefinitions = new global::Avalonia.Controls.ColumnDefinitions
          {
            new global::Avalonia.Controls.ColumnDefinition(new global::Avalonia.Controls.GridLength(1.0, global::Avalonia.Controls.GridUnitType.Star)),
            new global::Avalonia.Controls.ColumnDefinition(new global::Avalonia.Controls.GridLength(2.0, global::Avalonia.Controls.GridUnitType.Pixel))
          }
            ,
            RowDefinitions = new global::Avalonia.Controls.RowDefinitions
          {
            new global::Avalonia.Controls.RowDefinition(new global::Avalonia.Controls.GridLength(1.0, global::Avalonia.Controls.GridUnitType.Star)),
            new global::Avalonia.Controls.RowDefinition(new global::Avalonia.Controls.GridLength(2.0, global::Avalonia.Controls.GridUnitType.Pixel))
          }
            ,
            Children = 
                    {
        new global::Avalonia.Controls.TextBlock
              {
                // Unlike the header and accent cells, which use 16, the font size here is 15, so
                // the header text stands out from the body text.
                Foreground = new global::Avalonia.Media.Immutable.ImmutableSolidColorBrush(4294967295),
                Margin = new global::Avalonia.Thickness(7.0, 0.0, 7.0, 0.0),
                VerticalAlignment = global::Avalonia.Layout.VerticalAlignment.Center,
                FontSize = 15.0,
                [!global::Avalonia.Controls.TextBlock.TextProperty] = new global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension()
              }
            }
          }
          ;
    }
    class NamePanelTemplate
    {
        public static object Build(IServiceProvider prov) => new global::Avalonia.Controls.StackPanel
          {
            Orientation = global::Avalonia.Layout.Orientation.Horizontal
          }
          ;
    }
    /// <summary>
    /// Built the same way as NameCellTemplate, with the same brush, margin and font size; a change
    /// to one should be checked against the other.
    /// </summary>
    class ValueCellTemplate
    {
        public static object Build(IServiceProvider prov) => new global::Avalonia.Controls.Grid
          {
            ColumnDefinitions = new global::Avalonia.Controls.ColumnDefinitions
          {
            new global::Avalonia.Controls.ColumnDefinition(new global::Avalonia.Controls.GridLength(1.0, global::Avalonia.Controls.GridUnitType.Star)),
            new global::Avalonia.Controls.ColumnDefinition(new global::Avalonia.Controls.GridLength(2.0, global::Avalonia.Controls.GridUnitType.Pixel))
          }
            ,
            RowDefinitions = new global::Avalonia.Controls.RowDefinitions
          {
            new global::Avalonia.Controls.RowDefinition(new global::Avalonia.Controls.GridLength(1.0, global::Avalonia.Controls.GridUnitType.Star)),
            new global::Avalonia.Controls.RowDefinition(new global::Avalonia.Controls.GridLength(2.0, global::Avalonia.Controls.GridUnitType.Pixel))
          }
            ,
            Children = 
                    {
        new global::Avalonia.Controls.TextBlock
              {
                Foreground = new global::Avalonia.Media.Immutable.ImmutableSolidColorBrush(4294967295),
                Margin = new global::Avalonia.Thickness(7.0, 0.0, 7.0, 0.0),
                VerticalAlignment = global::Avalonia.Layout.VerticalAlignment.Center,
                FontSize = 15.0,
                [!global::Avalonia.Controls.TextBlock.TextProperty] = new global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension()
              }
            }
          }
          ;
    }
    /// <summary>
    /// Builds the same horizontal StackPanel as the header and name panel templates.
    /// </summary>
    class ValuePanelTemplate
    {
        public static object Build(IServiceProvider prov) => new global::Avalonia.Controls.StackPanel
          {
            Orientation = global::Avalonia.Layout.Orientation.Horizontal
          }
          ;
    }
}
