/*
 * Concrete "Exact match" preset; TransferAccuracy is a plain auto-property, so it is 0 until
 * something assigns it.
 */
namespace IxmeRen.Shared.Settings.TransferPresets
{
    public class ExactTransferPreset: TransferPreset
    {
        public ExactTransferPreset():base("Exact match", "Exact match means less songs will be copied but you will get better transfer accuracy")
        {
        }

        public override uint TransferAccuracy { get; set; }
    }
}
