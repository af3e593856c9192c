using System;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.AutoSyncModels;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Managers;
using IxmeRen.ViewModels.ViewModels.TabViewModels.Base;
using ReactiveUI;

namespace IxmeRen.ViewModels.AutoSync;

/// <summary>
/// A section as a row of an auto-sync side's services: its name, logo and sign-in state, kept in step with the
/// section's.
/// </summary>
public class AutoSyncService : AutoSyncServiceModelBase
{
    public AutoSyncService(SectionViewModelBase section)
    {
        Section = section;
        ServiceName = section.Name;
        Update();
        section.ServiceInfo.Changed.Subscribe(_ => Update());
        section.InitializationManager.PropertyChanged += (_, e) =>
        {
            if (e.PropertyName == nameof(section.InitializationManager.IsLoggingIn))
            {
                Update();
            }
        };
        section.PropertyChanged += (_, e) =>
        {
            if (e.PropertyName is nameof(SectionViewModelBase.IsLoading) or nameof(SectionViewModelBase.SelectedTab))
            {
                Update();
                this.RaisePropertyChanged(nameof(SelectedTab));
            }
        };
    }

    public SectionViewModelBase Section { get; }

    /// <summary>
    /// The image at the row's start.
    /// </summary>
    public string AdditionalServiceInfo => Section.ServiceInfo.Images.DefaultImage;

    /// <summary>
    /// The row's style class (the service's logo).
    /// </summary>
    public string ClassName => Section.ClassName;

    /// <summary>
    /// What the row's template reads the sign-in state and progress from.
    /// </summary>
    public AutoSyncService AutoSyncServiceModel => this;
    public AutoSyncService ServiceModel => this;

    /// <summary>
    /// The accounts to switch between, for a service with several.
    /// </summary>
    public MultiAccountManagerViewModel AccountsManager => Section.InitializationManager as MultiAccountManagerViewModel;

    public TabViewModelBase SelectedTab => Section.SelectedTab;

    public string FallbackMusicItemCoverPath => Section.FallbackMusicItemCoverPath;

    private void Update()
    {
        var info = Section.ServiceInfo;
        RegState = info.RegistrationState;
        GlobalState = info.AuthorizationState;
        AutoSyncServiceModelState = info.ServiceAuthorizingState;
        IsLogged = info.RegistrationState == RegistrationState.Logged;
        IsInProgress = Section.IsLoading || Section.InitializationManager.IsLoggingIn;
    }

    public override string ToString() => ServiceName;
}
