/*
 * The error text is kept in ErrorMessage and is not passed to the base Exception.
 */
using System;

namespace IxmeRen.Lib.Dailymotion.Exceptions;

public class ApiErrorException : Exception
{
    public string ErrorMessage { get; set; }

    public ApiErrorException(string message)
    {
        ErrorMessage = message;
    }
}
