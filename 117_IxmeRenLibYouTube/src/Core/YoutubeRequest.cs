using IxmeRen.Lib.YouTube.Core.Exceptions;
using IxmeRen.Lib.YouTube.Core.Helper;
using IxmeRen.Lib.YouTube.Core.Models.Enums;
using IxmeRen.Lib.YouTube.Core.Models.Shared;

namespace IxmeRen.Lib.YouTube.Core;

/// <summary>
/// Request for one of the two sites: YouTube Music signs with the SAPISID cookie alone, YouTube
/// also with the channel's datasync id.
/// </summary>
public class YoutubeRequest : Request
{
    private readonly YoutubeDataSource _dataSource;

    public YoutubeRequest(Dictionary<string, string> headers, YoutubeDataSource dataSource) : base(headers)
    {
        _dataSource = dataSource;
    }

    protected override string CalculateSapisidHash(UserData userData)
    {
        if (userData?.SAPISID is null)
            throw new MissingUserDataException();

        return _dataSource == YoutubeDataSource.YoutubeMusic
                   ? SapisidHash.ToYtmHash(userData.SAPISID)
                   : SapisidHash.ToYtHash(DatasyncIdToken.Parse(userData.DatasyncIdToken ?? string.Empty), userData.SAPISID);
    }
}
