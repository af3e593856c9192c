namespace IxmeRen.Lib.Apple.Enum
{
    /// <summary>
    /// The error codes of the service that the client tells apart.
    /// </summary>
    public enum AppleApiErrorCode
    {
        Unknown = 0,
        UserDoesNotHaveActiveSubscription = 40300,
        NotFoundError = 40400,
        InternalServiceError = 50001
    }
}
