/*
 * Base for named transfer presets: Name and Description are fixed at construction, while each
 * subclass decides how the unsigned TransferAccuracy is stored.
 */
namespace IxmeRen.Shared.Settings.TransferPresets
{
    public abstract class TransferPreset
    {
        public string Name { get; }
        public string Description { get; }

        public abstract uint TransferAccuracy { get; set; }

        protected TransferPreset(string name, string description)
        {
            Name = name;
            Description = description;
        }
    }
}
