/*
 * Maps between the API's access-type strings and a flag; IsPublic matches only the exact uppercase
 * "PUBLIC".
 */
namespace IxmeRen.Lib.Tidl.Helper;

public static class TidalAccessTypeHelper
{
    public static bool IsPublic(string accessType) => accessType == "PUBLIC";

    public static string GetAccessType(bool isPublic) =>
        isPublic switch
        {
            true => "PUBLIC",
            false => "PRIVATE"
        };
}
