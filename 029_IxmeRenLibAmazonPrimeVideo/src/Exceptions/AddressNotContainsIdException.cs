/*
 * Thrown when an address is empty or holds no video id, and it keeps that address as extra error
 * info.
 */
using System;
using IxmeRen.Shared.Sentry.Attributes;

namespace IxmeRen.Lib.AmazonPrimeVideo.Exceptions;

public class AddressNotContainsIdException : Exception
{
    [SentryEventAdditionalInfo]
    public string Address { get; set; }

    public AddressNotContainsIdException(string message, string address) : base(message)
    {
        this.Address = address;
    }
}
