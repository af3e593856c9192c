namespace IxmeRen.Abstractions.FileUtils.FileCreators;

/// <summary>
/// A plain text file, read and written as it is.
/// </summary>
public class TxtFileCreator : FileCreatorBase<string>
{
    protected override string Serialize(string value) => value ?? string.Empty;

    protected override string Deserialize(string text) => text;
}
