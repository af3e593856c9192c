/*
 * Message text stating that a required items manager was not found.
 */
namespace IxmeRen.ViewModels.Constants;

public static class ExceptionMessages
{
    public const string WrongWebUrlManagerMessage = "Required items manager isn't found.";
}
