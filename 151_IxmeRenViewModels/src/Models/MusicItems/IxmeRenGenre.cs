/*
 * A genre: a track-holding item with nothing beyond its base.
 */
using IxmeRen.ViewModels.Models.MusicItems.Base;

namespace IxmeRen.ViewModels.Models.MusicItems;

public class IxmeRenGenre : IxmeRenWithTracksBase
{
}
