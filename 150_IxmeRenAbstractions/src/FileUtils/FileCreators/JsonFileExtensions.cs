namespace IxmeRen.Abstractions.FileUtils.FileCreators;

public static class JsonFileExtensions
{
    /// <summary>
    /// Reads the JSON file at this path, or creates it holding the initial value.
    /// </summary>
    public static FileResult<T> CreateOrReadJson<T>(this string path, T initialValue)
        => new JsonFileCreator<T>().ReadOrCreateFileWithInitialValue(path, initialValue);
}
