/*
 * Immutable data version number; the default struct value has Version 0.
 */
namespace IxmeRen.Shared.SharedAbstractions.Models
{
    public struct IxmeRenFileInfo
    {
        public int Version { get; }

        public IxmeRenFileInfo(int version)
        {
            Version = version;
        }
    }
}
