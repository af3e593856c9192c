/*
 * Declares a Slacker service model that inherits all MusicServiceBase behaviour and adds no
 * members.
 */
using IxmeRen.Enum;
using IxmeRen.Lib.Slacker.Data.Models;
using IxmeRen.Lib.Slacker;

namespace IxmeRen.Model.MusicService
{
    internal class SlackerModel : MusicServiceBase
    {
        #region PROPERTIES
        #endregion

        #region METHODES
        #endregion
    }
}
