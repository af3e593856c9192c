/*
 * A content control for a single track item that exposes three styled properties (generic content,
 * a searched track and a service image string) for its markup and bindings to read. Each property
 * defaults to one-way binding, so values flow from the bound source into the control and are not
 * written back.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.ViewModels.Models.MusicItems;
using System;

namespace IxmeRen.Views.Views.Match.Templates
{
    public partial class MatchTrackItemTemplate : ContentControl
    {
        /// <summary>
        /// Registered under the wrapper property's name, so bindings and styles can target it by
        /// that name; typed as object so any content can be supplied.
        /// </summary>
        public static readonly StyledProperty<object> TrackContentProperty =
        AvaloniaProperty.Register<MatchTrackItemTemplate, object>(
            nameof(TrackContent), defaultBindingMode: Avalonia.Data.BindingMode.OneWay);

        public object TrackContent
        {
            get => GetValue(TrackContentProperty);
            set => SetValue(TrackContentProperty, value);
        }

        /// <summary>
        /// Unset, it reads as null, the registration's default.
        /// </summary>
        public static readonly StyledProperty<IxmeRenTrack> SearchedTrackProperty =
        AvaloniaProperty.Register<MatchTrackItemTemplate, IxmeRenTrack>(
            nameof(SearchedTrack), defaultBindingMode: Avalonia.Data.BindingMode.OneWay);

        public IxmeRenTrack SearchedTrack
        {
            get => GetValue(SearchedTrackProperty);
            set => SetValue(SearchedTrackProperty, value);
        }

        public static readonly StyledProperty<string> ServiceImageProperty = 
            AvaloniaProperty.Register<MatchTrackItemTemplate, String>(
                nameof(ServiceImage), defaultBindingMode: Avalonia.Data.BindingMode.OneWay);
        public string ServiceImage
        {
            get => GetValue(ServiceImageProperty);
            set => SetValue(ServiceImageProperty, value);
        }

        /// <summary>
        /// Loads the paired markup, building the visual tree that these properties feed.
        /// </summary>
        public MatchTrackItemTemplate()
        {
            InitializeComponent();
        }
    }
}
