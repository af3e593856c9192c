namespace IxmeRen.ViewModels.Services.Settings.Models;

/// <summary>
/// A colour theme: its name and the resource dictionary (avares URI) that holds its colours.
/// </summary>
public class Theme
{
    public Theme(string name, string path)
    {
        Name = name;
        Path = path;
    }

    public string Name { get; set; }

    public string Path { get; set; }

    public override string ToString() => Name;
}
