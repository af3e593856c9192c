using Newtonsoft.Json;

namespace IxmeRen.Lib.TuneFind.Models.ResponseModels;

/// <summary>
/// A song heard in a title. Two songs are equal when their ids are, so a song heard in several
/// episodes is kept once.
/// </summary>
public class Song : IEquatable<Song>
{
    [JsonProperty("id")]
    public string? Id { get; set; }

    [JsonProperty("name")]
    public string? Name { get; set; }

    [JsonProperty("artists")]
    public List<Artist>? Artists { get; set; }

    public bool Equals(Song? other) => other is not null && (ReferenceEquals(this, other) || Id != null && Id == other.Id);

    public override bool Equals(object? obj) => Equals(obj as Song);

    public override int GetHashCode() => Id?.GetHashCode() ?? 0;
}
