using System;
using System.IO;
using System.Reactive;
using System.Text;
using System.Threading.Tasks;
using IxmeRen.Abstractions.FileTypes;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Helper.Files;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Services.Settings.Models.ImportedResourcesSettings;
using IxmeRen.ViewModels.ViewModels.CommandViewModels.Base;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels;

/// <summary>
/// A file format: the files the user imported (picked in the file dialog), read with the format's reader
/// in the encoding kept with each file.
/// </summary>
public partial class FileSectionViewModel : ImportedResourcesSectionViewModel<ImportedFile>
{
    private readonly Func<string, Encoding, Task<ImportedContent>> _reader;

    public FileSectionViewModel(string name, IxmeRenFileType fileType, string importCommandName,
        Func<string, Encoding, Task<ImportedContent>> reader, params (MediaItemKind Kind, string FilePath)[] categories)
        : base(name, ServicesGroupKind.Files, categories)
    {
        FileType = fileType;
        _reader = reader;
        LogoKey = LogoStyleKey.File;
        SmallLogoKey = LogoStyleKey.File;
        LeftSideBarLogoKey = LeftSideBarLogoKey.File;
        ImportFileCommand = ReactiveCommand.CreateFromTask<string, bool>(ImportFileAsync);
        AddImportCommand(new ImportCommand(importCommandName, this));
    }

    /// <summary>
    /// The format's name and extensions, as the file dialog offers them.
    /// </summary>
    public IxmeRenFileType FileType { get; }

    /// <summary>
    /// Imports the file at the path given, or picked in the file dialog when none is.
    /// </summary>
    public ReactiveCommand<string, bool> ImportFileCommand { get; }

    public async Task<bool> ImportFileAsync(string path)
    {
        if (string.IsNullOrEmpty(path))
        {
            path = await FilesProvider.SelectOpenFilePath(new[] { FileType }, Name);
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
        }

        return await ImportAsync(new ImportedFile { Path = path, Name = Path.GetFileNameWithoutExtension(path) });
    }

    protected override Task<ImportedContent> ReadAsync(ImportedFile resource)
    {
        if (!File.Exists(resource.Path))
        {
            throw new FileNotFoundException($"The file {resource.Path} doesn't exist.", resource.Path);
        }

        return _reader(resource.Path, resource.Encoding.Encoding);
    }

    /// <summary>
    /// "Import from ... file": the file dialog, then the import.
    /// </summary>
    private sealed class ImportCommand : CommandViewModelBase
    {
        private readonly FileSectionViewModel _section;

        public ImportCommand(string name, FileSectionViewModel section) : base(name, "Import")
        {
            _section = section;
        }

        public override Task ExecuteAsync(object parameter) => _section.ImportFileAsync(null);
    }
}
