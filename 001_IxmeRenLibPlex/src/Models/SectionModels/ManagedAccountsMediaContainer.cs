/*
 * An XML root named MediaContainer whose repeated User elements each become a ManagedAccount in
 * Accounts; the list is empty when there are none.
 */
using IxmeRen.Lib.Plex.Models.UserModels;
using System.Xml.Serialization;

namespace IxmeRen.Lib.Plex.Models.SectionModels
{
    [XmlRoot(ElementName = "MediaContainer")]
    public class ManagedAccountsMediaContainer
    {
        [XmlElement(ElementName = "User")] public List<ManagedAccount> Accounts { get; set; } = [];
    }
}
