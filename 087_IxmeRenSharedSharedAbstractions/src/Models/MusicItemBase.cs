/*
 * Holds the fields every music item shares: identity, titles, description, links, licence need and
 * selection state. Strings start empty and AdditionalProperties starts as an empty dictionary, so
 * none is null on a new instance. Items can be selected but start unselected.
 */
using System.Collections.Generic;
using IxmeRen.Shared.SharedAbstractions.Attributes;
using IxmeRen.Shared.SharedAbstractions.Enums;
using IxmeRen.Shared.SharedAbstractions.Interfaces.MusicItems;
using IxmeRen.Shared.Licensing.Enum;

namespace IxmeRen.Shared.SharedAbstractions.Models
{
    public class MusicItemBase : IMusicItem
    {
        [TransferHistoryItem] public string Id { get; set; } = string.Empty;

        [TransferHistoryItem] public string Title { get; set; } = string.Empty;

        public string CleanTitle { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public string Url { get; set; } = string.Empty;
        public string ImageLink { get; set; } = string.Empty;

        public IDictionary<PropertyType, string> AdditionalProperties { get; set; } =
            new Dictionary<PropertyType, string>();

        public bool CanSelect { get; set; } = true;
        public bool IsSelected { get; set; }
        public IxmeRenLicense LicenseRequirement { get; set; }
    }
}
