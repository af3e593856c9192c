using System.Windows.Input;

namespace IxmeRen.ViewModels.ViewModels.CommonViewModels;

/// <summary>
/// The result page's template commands: open the template settings, or pick a template for one
/// group (the command takes the <see cref="ResultSegmentViewModel"/>).
/// </summary>
public class ResultTemplateSettingsViewModel
{
    public ICommand OpenTemplateCommand { get; set; }

    public ICommand SelectTemplateCommand { get; set; }
}
