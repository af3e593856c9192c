namespace IxmeRen.ViewModels.ViewModels.MatchViewModels;

/// <summary>
/// One value shown beside a match item, styled by <see cref="ClassName"/> (for example a count of
/// excellent matches in the excellent colour).
/// </summary>
public class MatchValueViewModel
{
    public MatchValueViewModel(string text, string className)
    {
        Text = text;
        ClassName = className;
    }

    public string Text { get; }

    public string ClassName { get; }

    public override string ToString() => Text;
}
