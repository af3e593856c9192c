namespace IxmeRen.Lib.AmazonMusic.Models;

/// <summary>
/// The account's id and name, as its profile page shows them.
/// </summary>
public class AccountInfo
{
    public string AccountId { get; set; }

    public string AccountName { get; set; }
}
