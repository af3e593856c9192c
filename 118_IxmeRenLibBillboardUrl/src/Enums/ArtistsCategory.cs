/*
 * Two artist chart categories; Artists100 is the default value, zero.
 */
namespace IxmeRen.Lib.BillboardUrl.Enums
{
    public enum ArtistsCategory
    {
        Artists100,
        Social50
    }
}
