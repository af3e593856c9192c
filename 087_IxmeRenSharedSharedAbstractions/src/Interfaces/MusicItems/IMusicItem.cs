/*
 * Base contract for music items: identity, titles, description, links and a string property bag
 * keyed by PropertyType. Id and Title carry TransferHistoryItem, and SignatureEquals compares
 * items by these two plus runtime type.
 */
using System.Collections.Generic;
using IxmeRen.Shared.SharedAbstractions.Attributes;
using IxmeRen.Shared.SharedAbstractions.Enums;

namespace IxmeRen.Shared.SharedAbstractions.Interfaces.MusicItems
{
    public interface IMusicItem : IIxmeRenItem, ISelectable, IItemWithLicenseRequirement
    {
        [TransferHistoryItem] string Id { get; }

        [TransferHistoryItem] string Title { get; }
        string CleanTitle { get; set; }

        string Description { get; }
        string Url { get; }

        string ImageLink { get; }

        IDictionary<PropertyType, string> AdditionalProperties { get; }
    }
}
