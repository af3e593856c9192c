/*
 * Labels for found, not-found and ignored track lists, each paired with a description. The labels
 * equal Commands.Found, NotFound and Ignored.
 */
namespace IxmeRen.ViewModels.Constants;

public class ResultHistoryConstants
{
    public const string Found = "Found";
    public const string NotFound = "Not found";
    public const string Ignored = "Ignored";
    
    public const string FoundDescription = "List of found tracks on the destination service' database.";
    public const string NotFoundDescription = "IxmeRen couldn't find these tracks on destination service' database";
    public const string IgnoredDescription = "List of ignored tracks due to low match level.";
}
