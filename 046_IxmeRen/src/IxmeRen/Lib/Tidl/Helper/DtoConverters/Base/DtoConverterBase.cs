/*
 * Base for turning paged API responses into DTO lists. The one-argument ConvertToDto gathers the
 * included side objects from every page and passes them, with the data, to the subclass's
 * ConvertToDtoInternal. The protected helpers resolve relation ids and cover URLs.
 * HandleConversion runs a per-item converter and drops any item that throws.
 */
using IxmeRen.Lib.Tidl.Models.Base;
using IxmeRen.Lib.Tidl.Models.Dto.Base;
using IxmeRen.Lib.Tidl.Models.Items.MediaItems;
using IxmeRen.Shared.Sentry;
using IxmeRen.Shared.SharedAbstractions.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IxmeRen.Lib.Tidl.Helper.DtoConverters.Base;

internal abstract class DtoConverterBase<TData, TDto> : IDtoConverter<TData, TDto>
    where TDto : TidalDtoBase
{
    #region Main Methods

    public List<TDto> ConvertToDto(List<RootDataModel<TData>> data)
    {
        // A page whose Included is null counts as empty. Merging all pages lets a relation on one
        // page resolve to an object included on another page.
        var included = data.SelectMany(x => x.Included ?? Enumerable.Empty<ItemBase>()).ToList();
        return ConvertToDto(data, included);
    }

    public List<TDto> ConvertToDto(List<RootDataModel<TData>> data, List<ItemBase> included)
    {
        return ConvertToDtoInternal(data, included);
    }

    protected abstract List<TDto> ConvertToDtoInternal(List<RootDataModel<TData>> data,
        List<ItemBase> included);

    #endregion

    #region Helper Methods

    protected string ExtractRelatedId(DataList data, IEnumerable<string> ids)
    {
        // Returns the first related entry whose Id appears in ids. First throws when nothing
        // matches, and inside HandleConversion that drops the item.
        return data.Datum.First(x => ids.Any(y => y == x.Id)).Id;
    }

    protected string[] ExtractCover(Dictionary<string, ArtworkItem> covers, string coverId)
    {
        // An empty or unknown coverId gives an empty array instead of an exception.
        return coverId.IsNullOrEmpty() || !covers.TryGetValue(coverId, out var cover)
            ? Array.Empty<string>()
            : cover.GetArtworkUrls();
    }

    protected List<TDto> HandleConversion<TItem>(IEnumerable<TItem> itemsSource, Func<TItem, TDto> convertItem)
    {
        return itemsSource
            .Select<TItem, TDto?>(x =>
            {
                try
                {
                    return convertItem(x);
                }
                catch (Exception e)
                {
                    // The exception is logged and null is returned, so the Where below removes
                    // that item and the rest of the list still converts.
                    IxmeRenLogger.Logger.LogException(e, "");
                    return null;
                }
            })
            .Where(x => x is not null)
            .ToList();
    }

    #endregion
}
