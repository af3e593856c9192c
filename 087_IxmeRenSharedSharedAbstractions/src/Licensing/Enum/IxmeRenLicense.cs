namespace IxmeRen.Shared.Licensing.Enum
{
    /// <summary>
    /// Licence levels, lowest first, so a requirement is met when the user's level is at least
    /// the one asked for. Items and options that ask for nothing stay at NoLicense.
    /// </summary>
    public enum IxmeRenLicense
    {
        NoLicense = 0,
        Trial = 1,
        Full = 2
    }
}
