using System;

namespace IxmeRen.ViewModels.ViewModels.Builders;

/// <summary>
/// A step of building the main view model: what it builds (shown on the welcome page) and how.
/// </summary>
public class BuildStep
{
    private readonly Action _build;

    public BuildStep(string message, Action build)
    {
        Message = message;
        _build = build;
    }

    public string Message { get; }

    public void Build() => _build();
}
