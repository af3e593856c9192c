/*
 * Abstract preset fixing the name "Broad match" and a shared description constant; subclasses
 * supply TransferAccuracy.
 */
using IxmeRen.Shared.Consts;

namespace IxmeRen.Shared.Settings.TransferPresets
{
    public abstract class BroadTransferPreset: TransferPreset
    {
        public BroadTransferPreset():base("Broad match", UiTransferPresetConsts.BroadMatchDescription)
        {
        }
    }
}
