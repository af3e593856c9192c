using System.Collections.Generic;
using System.Windows.Input;
using IxmeRen.ViewModels.Models.VMCommandModels;

namespace IxmeRen.ViewModels.Services.CommandBuilders.Interfaces;

/// <summary>
/// What the export-as-file dialog binds to: the formats offered and the command that exports.
/// </summary>
public interface IExportPlaylistCommand
{
    IEnumerable<ExportFileType> ExportFileTypes { get; }

    /// <summary>
    /// Takes the <see cref="ExportFileType"/> that was clicked.
    /// </summary>
    ICommand ExportCommand { get; }
}
