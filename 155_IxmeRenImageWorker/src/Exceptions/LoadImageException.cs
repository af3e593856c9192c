using System;

namespace IxmeRen.ImageWorker.Exceptions;

/// <summary>An image could not be read or decoded.</summary>
public class LoadImageException : Exception
{
    public LoadImageException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
