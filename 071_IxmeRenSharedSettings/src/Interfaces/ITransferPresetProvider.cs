/*
 * Exposes a TransferPreset through a get-only property.
 */
using IxmeRen.Shared.Settings.TransferPresets;

namespace IxmeRen.Shared.Settings.Interfaces
{
    public interface ITransferPresetProvider
    {
        TransferPreset TransferPreset { get; }
    }
}
