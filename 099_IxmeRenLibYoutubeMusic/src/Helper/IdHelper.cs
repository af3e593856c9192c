/*
 * Derives two forms of an id, with and without a leading "VL"; "abc" and "VLabc" both give ItemId
 * "abc".
 */
namespace IxmeRen.Lib.YoutubeMusic.Helper;

public class IdHelper {
  public string ItemId { get; }
  public string BrowseId { get; }

  public IdHelper(string id) {
    if (id.StartsWith("VL")) {
      BrowseId = id;
      ItemId = id.Remove(0, 2);
    } else {
      BrowseId = "VL" + id;
      ItemId = id;
    }
  }
}
