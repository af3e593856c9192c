/*
 * One named value for a UPnP action. The name must be non-empty, otherwise the constructor throws
 * ArgumentException, while the value may be any object, including null.
 */
namespace IxmeRen.Lib.Sonos.Models.UPnP
{
    public class UPnPArgument
    {
        public string Name { get; }

        public object Value { get; }

        public UPnPArgument(string name, object value)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("Name was null or empty.", nameof(name));
            }

            Name = name;
            Value = value;
        }
    }
}
