/*
 * ShouldMigrate is true whenever FileInfo.Version differs from GetActualVersion, whether older or
 * newer.
 */
using IxmeRen.Shared.SharedAbstractions.Models;

namespace IxmeRen.Shared.SharedAbstractions.Interfaces
{
    public interface IMigratable
    {
        IxmeRenFileInfo FileInfo { get; set; }
        int GetActualVersion();

        public bool ShouldMigrate => FileInfo.Version != GetActualVersion();
    }
}
