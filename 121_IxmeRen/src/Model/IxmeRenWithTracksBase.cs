/*
 * Base model holding a track list that starts empty rather than null; assigning a different list
 * instance raises a change notification, while editing the list in place raises none.
 */
using System.Collections.Generic;
using GalaSoft.MvvmLight;

namespace IxmeRen.Model
{
    public class IxmeRenWithTracksBase : IxmeRenModelBase
    {
        #region private fields

        private List<IxmeRenSimpleTrack> _AllTracks = new List<IxmeRenSimpleTrack>();

        #endregion

        public List<IxmeRenSimpleTrack> AllTracks
        {
            get { return _AllTracks; }
            set
            {
                if (Equals(_AllTracks, value)) { return; }
                _AllTracks = value;
                RaisePropertyChanged(nameof(AllTracks));
            }
        }
    }
}
