/*
 * Track creator that writes only the base TRACK attributes; its hook adds nothing.
 */
using IxmeRen.Lib.Rekordbox.DocumentCreators.Base;
using IxmeRen.Lib.Rekordbox.Models;
using System.Xml;

namespace IxmeRen.Lib.Rekordbox.DocumentCreators;

public class DocumentWithTracksCreator : DocumentCreatorBase
{
    protected override void FillAdditionalTrackInfo(RekordboxTrack track, XmlElement trackElement, XmlDocument document)
    {
    }
}
