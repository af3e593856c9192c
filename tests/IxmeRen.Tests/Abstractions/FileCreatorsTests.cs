/*
 * Checks the text and JSON file creators. Each test works in its own temporary folder, which
 * Dispose deletes with its contents. A file is created with its initial value, and later calls
 * read back what is stored. Broken JSON is reported as InvalidContent and the file is left
 * unchanged. A folder at the file's path gives AccessDenied with no data.
 */
using System.Collections.Generic;
using System.IO;
using IxmeRen.Abstractions.FileUtils.Enum;
using IxmeRen.Abstractions.FileUtils.FileCreators;
using Xunit;

namespace IxmeRen.Tests.Abstractions;

public class FileCreatorsTests : IDisposable
{
    private readonly string _dir = Path.Combine(Path.GetTempPath(), "ixmeren-abs-" + Path.GetRandomFileName());

    public void Dispose()
    {
        if (Directory.Exists(_dir))
            Directory.Delete(_dir, true);
    }

    [Fact]
    public void TxtFile_IsCreatedWithTheInitialValueThenReadBack()
    {
        // The "sub" folder does not exist yet, so a Success result shows that the creator makes
        // the missing folders itself.
        var path = Path.Combine(_dir, "sub", "key.txt");
        var creator = new TxtFileCreator();

        var created = creator.ReadOrCreateFileWithInitialValue(path, "first");
        // The file exists by now, so "second" is ignored and the stored "first" comes back.
        var read = creator.ReadOrCreateFileWithInitialValue(path, "second");

        Assert.Equal((FileStatus.Success, "first"), (created.Status, created.Data));
        Assert.Equal((FileStatus.Success, "first"), (read.Status, read.Data));
    }

    [Fact]
    public void JsonFile_IsCreatedThenReadBackInsteadOfTheNewInitialValue()
    {
        var path = Path.Combine(_dir, "services.json");

        path.CreateOrReadJson(new List<string> { "a", "b" });
        // The empty list must not replace the stored ["a", "b"].
        var read = path.CreateOrReadJson(new List<string>());

        Assert.Equal(FileStatus.Success, read.Status);
        Assert.Equal(new[] { "a", "b" }, read.Data);
    }

    [Fact]
    public void JsonFile_WithBrokenContent_IsReportedAndLeftAsItIs()
    {
        Directory.CreateDirectory(_dir);
        var path = Path.Combine(_dir, "broken.json");
        File.WriteAllText(path, "{ not json");

        var result = new JsonFileCreator<Dictionary<string, string>>()
            .ReadOrCreateFileWithInitialValue(path, new Dictionary<string, string>());

        Assert.Equal(FileStatus.InvalidContent, result.Status);
        // The unreadable content must not be overwritten with the initial value.
        Assert.Equal("{ not json", File.ReadAllText(path));
    }

    [Fact]
    public void UnreadableFile_GivesAccessDenied()
    {
        // A folder where the file should be can be neither read nor written as a file.
        Directory.CreateDirectory(Path.Combine(_dir, "key.txt"));

        var result = new TxtFileCreator().ReadOrCreateFileWithInitialValue(Path.Combine(_dir, "key.txt"), "");

        Assert.Equal(FileStatus.AccessDenied, result.Status);
        // A failed read gives null Data, not the initial value "".
        Assert.Null(result.Data);
    }
}
