using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using IxmeRen.Abstractions;
using IxmeRen.Shared.Settings;
using IxmeRen.Shared.Settings.Enums;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Managers;
using Newtonsoft.Json;

namespace IxmeRen.ViewModels.ViewModels.Base;

/// <summary>
/// The section's accounts: kept in Paths.MusicServicesData (the section's name, then each account as JSON) while the
/// SaveCreds setting is on, restored at the start, forgotten when the user signs out. A restored or switched-to account
/// signs the client in when the section first needs it (EnsureSignedInAsync).
/// </summary>
public abstract partial class SectionViewModelBase
{
    private AccountInfo _sessionAccount;
    private Task<string> _session;

    /// <summary>
    /// Signs the client in with the current account when it holds no session of it yet (after a restore at the start,
    /// or a switch to another account); the tabs and the library calls of a section with accounts run this first.
    /// </summary>
    protected async Task EnsureSignedInAsync()
    {
        var account = InitializationManager.CurrentAccount;
        if (account == null || ReferenceEquals(account, _sessionAccount))
        {
            return;
        }

        var session = _session ??= SignInAsync(account);
        try
        {
            await session;
            _sessionAccount = account;
        }
        finally
        {
            if (ReferenceEquals(_session, session))
            {
                _session = null;
            }
        }
    }

    /// <summary>
    /// A sign-in went through (AuthorizeAsync): the client holds the account's session, a section with several
    /// accounts lists it, and the accounts are saved.
    /// </summary>
    private void OnAccountSignedIn(AccountInfo account)
    {
        _sessionAccount = account;
        if (InitializationManager is MultiAccountManagerViewModel multi)
        {
            foreach (var same in multi.Accounts.Where(x => x.AccountInfo.DisplayName == account.DisplayName).ToList())
            {
                multi.Accounts.Remove(same);
            }

            multi.Accounts.Add(new IxmeRenAccountModel(account));
        }

        SaveAccounts();
    }

    /// <summary>
    /// The user signed out: the account is no longer listed or saved.
    /// </summary>
    private void OnAccountSignedOut()
    {
        var account = InitializationManager.CurrentAccount;
        if (InitializationManager is MultiAccountManagerViewModel multi)
        {
            foreach (var item in multi.Accounts.Where(x => ReferenceEquals(x.AccountInfo, account)).ToList())
            {
                multi.Accounts.Remove(item);
            }
        }

        _sessionAccount = null;
        SaveAccounts(KeptAccounts().Where(x => !ReferenceEquals(x, account)));
    }

    /// <summary>
    /// Makes another of the section's accounts the current one; the client signs in with it when next needed, and the
    /// open tab is read again with it.
    /// </summary>
    public void SwitchAccount(AccountInfo account)
    {
        if (account == null || ReferenceEquals(account, InitializationManager.CurrentAccount))
        {
            return;
        }

        InitializationManager.CurrentAccount = account;
        ServiceInfo.RegistrationState = RegistrationState.Logged;
        foreach (var tab in Tabs)
        {
            tab.IsLoaded = false;
        }

        OnSignedIn(account);
        _ = SelectTabAsync(SelectedTab);
    }

    /// <summary>
    /// Saves the accounts again after a credential of theirs changed (a token the client renewed).
    /// </summary>
    protected void SaveAccountChanges() => SaveAccounts();

    /// <summary>
    /// The accounts the section keeps: all of a section with several accounts (the current one first), else the
    /// signed-in one.
    /// </summary>
    private List<AccountInfo> KeptAccounts() => InitializationManager is MultiAccountManagerViewModel multi
        ? multi.Accounts.Select(x => x.AccountInfo).OrderBy(x => ReferenceEquals(x, InitializationManager.CurrentAccount) ? 0 : 1).ToList()
        : new[] { InitializationManager.CurrentAccount }.Where(x => x != null && IsLogged).ToList();

    private void SaveAccounts() => SaveAccounts(KeptAccounts());

    private void SaveAccounts(IEnumerable<AccountInfo> kept)
    {
        var saved = LoadSavedAccounts();
        var accounts = SavesCredentials ? kept.ToList() : new List<AccountInfo>();
        if (accounts.Count == 0)
        {
            if (!saved.Remove(Name))
            {
                return;
            }
        }
        else
        {
            saved[Name] = accounts.Select(x => JsonConvert.SerializeObject(x)).ToList();
        }

        DataReadWriter.Save(Paths.MusicServicesData, saved);
    }

    /// <summary>
    /// The SaveCreds setting ("Save music service credentials").
    /// </summary>
    private static bool SavesCredentials =>
        GlobalContainer.MainVm?.SettingsVM?.IsSettingOptionRequired(SettingsOptionType.SaveCreds)
        ?? DefaultSettings.DefaultFlags[SettingsOptionType.SaveCreds];

    private static Dictionary<string, List<string>> LoadSavedAccounts()
    {
        try
        {
            return File.Exists(Paths.MusicServicesData)
                ? DataReadWriter.Load<Dictionary<string, List<string>>>(Paths.MusicServicesData) ?? new()
                : new();
        }
        catch (JsonException)
        {
            return new();
        }
    }

    /// <summary>
    /// The accounts that the given sections are signed in to, by section name (the settings' export).
    /// </summary>
    public static Dictionary<string, List<string>> ExportAccounts(IEnumerable<SectionViewModelBase> sections) =>
        sections.Where(x => x.IsLogged)
            .ToDictionary(x => x.Name, x => x.KeptAccounts().Select(a => JsonConvert.SerializeObject(a)).ToList());

    /// <summary>
    /// Restores the saved accounts of the sections (at the start); gives the sections signed in.
    /// </summary>
    public static List<SectionViewModelBase> RestoreAccounts(IEnumerable<SectionViewModelBase> sections) =>
        RestoreAccounts(sections, LoadSavedAccounts());

    /// <summary>
    /// Signs the sections in to the given accounts (by section name) without asking their clients: each client signs
    /// in when its section first needs it. A section with several accounts lists them all; the first is the current
    /// one. Gives the sections that were signed in.
    /// </summary>
    public static List<SectionViewModelBase> RestoreAccounts(IEnumerable<SectionViewModelBase> sections,
        IReadOnlyDictionary<string, List<string>> accounts)
    {
        var restored = new List<SectionViewModelBase>();
        foreach (var section in sections)
        {
            if (section.InitializationManager is not AccountManagerViewModel manager
                || !accounts.TryGetValue(section.Name, out var saved))
            {
                continue;
            }

            var infos = saved.Select(x => JsonConvert.DeserializeObject<AccountInfo>(x)).Where(x => x != null).ToList();
            if (infos.Count == 0)
            {
                continue;
            }

            if (manager is MultiAccountManagerViewModel multi)
            {
                foreach (var info in infos.Where(x => multi.Accounts.All(a => a.AccountInfo.DisplayName != x.DisplayName)))
                {
                    multi.Accounts.Add(new IxmeRenAccountModel(info));
                }
            }

            manager.CurrentAccount = infos[0];
            section._sessionAccount = null;
            section.ServiceInfo.RegistrationState = RegistrationState.Logged;
            section.ServiceInfo.ServiceAuthorizingState = ServiceAuthorizingState.Authorized;
            section.OnSignedIn(infos[0]);
            section.SaveAccounts();
            restored.Add(section);
        }

        return restored;
    }
}
