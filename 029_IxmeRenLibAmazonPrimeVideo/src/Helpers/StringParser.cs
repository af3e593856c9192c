/*
 * Pulls the video id out of an address and throws the address exception when the address is null,
 * empty or has no id.
 */
using System.Text.RegularExpressions;
using IxmeRen.Lib.AmazonPrimeVideo.Exceptions;

namespace IxmeRen.Lib.AmazonPrimeVideo.Helpers;

public static class StringParser
{
    public static string GetVideoIdFromAddress(string address)
    {
        if (!string.IsNullOrEmpty(address))
        {
            // This takes the first run of 26 uppercase letters or digits anywhere in the address.
            // A lowercase letter breaks a run, and a longer run yields only its first 26
            // characters.
            var regex = new Regex("([A-Z0-9]{26})");
            var match = regex.Match(address);
            if (match.Success)
                return match.Value;
            throw new AddressNotContainsIdException($"Adress string: {address} does not contains video Id", address);
        }

        throw new AddressNotContainsIdException("Adress string is empty", address);
    }
}
