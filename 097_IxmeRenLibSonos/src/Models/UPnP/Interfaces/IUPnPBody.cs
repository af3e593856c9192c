/*
 * Supplies the named arguments UPnPClient passes on when building a SOAP request.
 */
namespace IxmeRen.Lib.Sonos.Models.UPnP.Interfaces;

public interface IUPnPBody
{
    IEnumerable<UPnPArgument> GetArguments();
}
