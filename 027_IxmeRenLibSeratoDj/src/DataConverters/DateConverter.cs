using System;
using System.Collections.Generic;
using IxmeRen.Lib.SeratoDj.Const;
using IxmeRen.Lib.SeratoDj.DataConverters.Base;

namespace IxmeRen.Lib.SeratoDj.DataConverters;

public class DateConverter : ChunkDataConverterBase<DateTime>
{
    protected override List<string> SupportedTags { get; } = new()
    {
        Tags.Date
    };

    /// <summary>
    /// The stored number is read as seconds since the Unix epoch and returned in UTC.
    /// </summary>
    protected override DateTime ParseDataInternal(string rawData)
    {
        var unixSeconds = uint.Parse(rawData);
        return DateTimeOffset
            .FromUnixTimeSeconds(unixSeconds)
            .UtcDateTime;
    }
}
