/*
 * Response shape holding an account's uid and token, both as strings.
 */
namespace IxmeRen.Lib.WynkMusic.Model.ResponseModels;

public class AccountResponseModel
{
    public string Uid { get; set; } = default!;
    public string Token { get; set; } = default!;
}
