/*
 * Exposes the license level an item requires, as a read-only IxmeRenLicense value.
 */
using IxmeRen.Shared.Licensing.Enum;

namespace IxmeRen.Shared.SharedAbstractions.Interfaces
{
    public interface IItemWithLicenseRequirement
    {
        IxmeRenLicense LicenseRequirement { get;}
    }
}
