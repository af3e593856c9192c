/*
 * Holds account name text; all of its members are inherited from TextModel.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic
{
    public class AccountName : TextModel
    {

    }
}
