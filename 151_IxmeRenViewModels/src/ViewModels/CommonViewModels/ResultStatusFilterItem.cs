namespace IxmeRen.ViewModels.ViewModels.CommonViewModels;

/// <summary>
/// One status tab above the transfer result: its caption, its tip, and the text shown when it
/// holds no tracks.
/// </summary>
public class ResultStatusFilterItem
{
    public ResultStatusFilterItem(string text, string tip, string emptyText)
    {
        Text = text;
        Tip = tip;
        EmptyText = emptyText;
    }

    public string Text { get; }

    public string Tip { get; }

    public string EmptyText { get; }
}
