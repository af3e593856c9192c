/*
 * Adds a Group label to a XAML resource include. The Uri constructor also sets Source to the given
 * URI, while the service-provider constructor leaves Source unset.
 */
using Avalonia.Markup.Xaml.Styling;
using System;

namespace IxmeRen.Views.Resources
{
    public class GroupedResourceInclude : ResourceInclude
    {
        public string Group { get; set; }

        public GroupedResourceInclude(Uri baseUri, string group) : base(baseUri)
        {
            Group = group;
            Source = baseUri;
        }

        public GroupedResourceInclude(IServiceProvider serviceProvider, string group) : base(serviceProvider)
        {
            Group = group;
        }
    }
}
