using System.Collections.Generic;
using IxmeRen.ViewModels.ViewModels.Builders;

namespace IxmeRen.ViewModels.ViewModels.PageViewModels;

public partial class MainViewModel
{
    /// <summary>
    /// The steps that make the page view models, in order (MainViewModelBuilder runs them).
    /// </summary>
    public IReadOnlyList<BuildStep> BuildSteps()
    {
        var steps = new List<BuildStep>();
        AddBuildSteps(steps);
        return steps;
    }

    partial void AddBuildSteps(List<BuildStep> steps);
}
