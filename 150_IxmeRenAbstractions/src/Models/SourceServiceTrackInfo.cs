using IxmeRen.Shared.SharedAbstractions.Enums;

namespace IxmeRen.Abstractions.Models;

/// <summary>
/// The service a track came from and its id there, so that the track can be linked back to it.
/// </summary>
public class SourceServiceTrackInfo
{
    public SourceServiceTrackInfo(DataSource dataSource, string id)
    {
        DataSource = dataSource;
        Id = id;
    }

    public DataSource DataSource { get; }

    public string Id { get; }
}
