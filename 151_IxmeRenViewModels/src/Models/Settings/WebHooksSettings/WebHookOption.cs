/*
 * Models one web hook setting. A checkbox option turns it on, and an editable list holds the
 * addresses it posts to. Its commands add a blank endpoint, remove a given endpoint, and show a
 * localized help message. Views read IsWebHooksEnabled, which is derived from the checkbox and
 * raised again whenever Checked changes.
 */
using System;
using System.Collections.ObjectModel;
using System.Reactive;
using IxmeRen.Abstractions.Localization;
using IxmeRen.MessageBoxManager;
using IxmeRen.ViewModels.Services.Settings.SpecificOptions;
using ReactiveUI;

namespace IxmeRen.ViewModels.Models.Settings.WebHooksSettings;

/// <summary>
/// A web hook (for example "send the auto-sync results"): whether it is on and the addresses it
/// posts to.
/// </summary>
public class WebHookOption : ReactiveObject
{
    public WebHookOption(string displayName)
    {
        EnableWebHooksOption = new BoolOption { DisplayName = displayName, Display = displayName };
        // IsWebHooksEnabled only reads the option, so without this subscription a view bound to it
        // would not refresh when the box is toggled. WhenAnyValue also fires once right away with
        // the current value.
        EnableWebHooksOption.WhenAnyValue(x => x.Checked)
            .Subscribe(_ => this.RaisePropertyChanged(nameof(IsWebHooksEnabled)));
        AddWebHookEndpointCommand = ReactiveCommand.Create(() => Endpoints.Add(new WebHookEndpoint()));
        // Removing an endpoint that is not in the list leaves the list unchanged.
        DeleteWebHookEndpointCommand = ReactiveCommand.Create<WebHookEndpoint>(endpoint => Endpoints.Remove(endpoint));
        ShowWebHooksInfoCommand = ReactiveCommand.CreateFromTask(() => MessageBox.ShowHelp(LocalizationProvider.CurrentLocalization.WebHooksInfo));
    }

    public BoolOption EnableWebHooksOption { get; }

    public bool IsWebHooksEnabled => EnableWebHooksOption.Checked;

    public ObservableCollection<WebHookEndpoint> Endpoints { get; } = new();

    /// <summary>
    /// The same collection as Endpoints, under a second name.
    /// </summary>
    public ObservableCollection<WebHookEndpoint> WebHookEndpoints => Endpoints;

    public ReactiveCommand<Unit, Unit> AddWebHookEndpointCommand { get; }

    public ReactiveCommand<WebHookEndpoint, Unit> DeleteWebHookEndpointCommand { get; }

    /// <summary>
    /// Explains what the web hook posts.
    /// </summary>
    public ReactiveCommand<Unit, Unit> ShowWebHooksInfoCommand { get; }
}
