using System.Windows.Input;

namespace IxmeRen.ViewModels.ViewModels.CommonViewModels;

/// <summary>
/// The result page's template commands: save the transfer's tracks as a file to transfer them again later (the
/// export configurator), or only one group's (the command takes the <see cref="ResultSegmentViewModel"/>).
/// </summary>
public class ResultTemplateSettingsViewModel
{
    public ICommand OpenTemplateCommand { get; set; }

    public ICommand SelectTemplateCommand { get; set; }
}
