/*
 * Checks that an error code sent as a digit string maps to its enum value, and that an
 * unrecognised string maps to Unknown instead of failing.
 */
using IxmeRen.Lib.Apple.Enum;
using IxmeRen.Lib.Apple.Models;
using IxmeRen.Shared.Json;
using Xunit;

namespace IxmeRen.Tests.Clients;

public class AppleMusicTests
{
    [Theory]
    [InlineData("40400", AppleApiErrorCode.NotFoundError)]
    [InlineData("12345", AppleApiErrorCode.Unknown)]
    public void Error_code_reads_from_its_digit_string(string code, AppleApiErrorCode expected)
    {
        var response = JsonSerializer.Deserialize<AppleResponse>($$"""{"errors":[{"code":"{{code}}","detail":"d"}]}""");

        Assert.Equal(expected, response.Errors.Single().Code);
    }
}
