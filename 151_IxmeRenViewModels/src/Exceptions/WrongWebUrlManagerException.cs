using System;
using IxmeRen.ViewModels.Constants;

namespace IxmeRen.ViewModels.Exceptions;

/// <summary>
/// Raised when no items manager handles a web URL that the user gave.
/// </summary>
public class WrongWebUrlManagerException : Exception
{
    public WrongWebUrlManagerException() : base(ExceptionMessages.WrongWebUrlManagerMessage)
    {
    }
}
