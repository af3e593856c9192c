using System.Collections.ObjectModel;
using Avalonia.Media;

namespace IxmeRen.ViewModels.Services.Settings.Tester;

/// <summary>
/// A track of the tester's comparison: its row (Path), the colour of each of the row's columns, and the tracks
/// compared with it, grouped under the text of the conversion that found them (ConvertingText).
/// </summary>
public class ComparingTestTrackItem
{
    public TestTrackRow Path { get; set; } = new();

    public string ConvertingText { get; set; }

    public IBrush RowColor_First { get; set; }

    public IBrush RowColor_Third { get; set; }

    public IBrush RowColor_Fifth { get; set; }

    public IBrush RowColor_Seventh { get; set; }

    public ObservableCollection<ComparingTestTrackItem> ComparingTestTrackItems { get; } = new();
}

/// <summary>
/// The columns of a test track's row as the tester pages show them.
/// </summary>
public class TestTrackRow
{
    public string RowPath_First { get; set; }

    public string RowPath_Third { get; set; }

    public string RowPath_Fifth { get; set; }

    public string RowPath_Seventh { get; set; }
}
