using System;
using System.Threading.Tasks;
using IxmeRen.ViewModels.Models.Progress;
using IxmeRen.ViewModels.ViewModels.PageViewModels;

namespace IxmeRen.ViewModels.ViewModels.Builders;

/// <summary>
/// Builds the main view model and the view models of its pages, reporting progress on the way (the
/// welcome page shows it). Each step is a part of the main view model that is built on its own.
/// </summary>
public class MainViewModelBuilder
{
    /// <summary>
    /// The progress reported once the view model is built; the start reports the steps after it.
    /// </summary>
    private const double BuiltPercentage = 80;

    public Task<MainViewModel> BuildMainViewModel(Action<ProgressInfo> reportProgress = null)
    {
        return Task.Run(() =>
        {
            var mainViewModel = new MainViewModel();
            var steps = mainViewModel.BuildSteps();
            for (var i = 0; i < steps.Count; i++)
            {
                steps[i].Build();
                reportProgress?.Invoke(new ProgressInfo(BuiltPercentage * (i + 1) / steps.Count, steps[i].Message));
            }

            return mainViewModel;
        });
    }
}
