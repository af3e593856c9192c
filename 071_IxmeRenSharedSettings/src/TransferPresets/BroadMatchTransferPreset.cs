namespace IxmeRen.Shared.Settings.TransferPresets
{
    /// <summary>
    /// The broad preset the user picks and tunes: its accuracy (0 to 100) is how closely a found
    /// song's title, artist and album must resemble the source for the sorters to keep it.
    /// </summary>
    public class BroadMatchTransferPreset: BroadTransferPreset
    {
        public override uint TransferAccuracy { get; set; }
    }
}
