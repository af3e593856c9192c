namespace IxmeRen.ViewModels.Models.Discounts;

/// <summary>
/// A discount offered to the user: its code and the page where it is used.
/// </summary>
public class Discount
{
    public string Code { get; set; } = string.Empty;

    public int Percent { get; set; }

    public string Url { get; set; } = string.Empty;
}
