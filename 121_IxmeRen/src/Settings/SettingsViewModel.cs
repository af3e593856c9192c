/*
 * Supplies the settings screen's data and state. SettingsTab groups SettingsOption entries under a
 * name, and SettingsViewModel exposes those tabs along with a separate auto-retry option and a
 * command for adding words. A static constructor builds the three tabs once into the shared
 * SettingsTabs list. AllSettings flattens those tabs lazily, and IsSettingOptionRequired looks
 * options up by type from anywhere without needing an instance. Each new view model starts on the
 * first tab, and changing tabs sets AutoRetryOptionRequired, which is true only on the tab named
 * "Transfer Settings" or when no tab is selected.
 */
using GalaSoft.MvvmLight.Command;
using IxmeRen.Enum;
using IxmeRen.ViewModel;
using IxmeRen.ViewModel.Base;
using System.Collections.Generic;
using System.Linq;

namespace IxmeRen.Settings
{
    /// <summary>
    /// A named group of options shown as one settings tab, or a tab backed by its own XAML page
    /// when built with the name-only constructor.
    /// </summary>
    public class SettingsTab
    {
        public string Name { get; set; }
        public bool IsEnabled { get; set; }

        public List<SettingsOption> Options { get; } = new List<SettingsOption>();

        public System.Uri PageKey { get; set; }

        /// <summary>
        /// This constructor replaces the initializer's empty list with the caller's list reference.
        /// IsEnabled stays false and PageKey stays null, which is how all three tabs built below
        /// end up.
        /// </summary>
        public SettingsTab(string name, List<SettingsOption> options)
        {
            Name = name;
            Options = options;
        }

        /// <summary>
        /// This constructor derives the page address from the name, e.g. "Transfer" gives the
        /// relative Uri "../View/Settings/spTransfer.xaml". Options keeps its empty list. Spaces in
        /// the name stay in the path.
        /// </summary>
        public SettingsTab(string name, bool enabl = true)
        {
            Name = name;
            IsEnabled = enabl;
            PageKey = new System.Uri("../View/Settings/sp"+ name + ".xaml", System.UriKind.Relative);
        }

        /// <summary>
        /// Returns the tab's Name, so any code that converts a tab to a string gets its name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }

    public class SettingsViewModel : SectionViewModelBase
    {
        private SettingsTab _selectedSettingTab;
        /// <summary>
        /// Static cache for AllSettings; it stays null until the first read and is then kept for
        /// the life of the process.
        /// </summary>
        private static List<SettingsOption> _allSettings;
        private RelayCommand _addWordCommand;
        private bool _autoRetryOptionRequired;
        private string _newDeleteWord;
        /// <summary>
        /// Process-wide list shared by every instance; the static constructor fills it, and the
        /// instance constructor reads its first element.
        /// </summary>
        public static List<SettingsTab> SettingsTabs { get; set; } = new List<SettingsTab>();

        
        /// <summary>
        /// Runs once, before the class is first used, so the three tabs are added exactly once
        /// however many view models are created.
        /// </summary>
        static SettingsViewModel()
        {
            // The list holds 17 transfer options; every leading flag is true except the one for
            // SkipNotMatchedAlbums. Five of the "Skip ... words" entries pass the word as a fourth
            // argument, and SkipOriginalMix does not.
            var transferSettings = new List<SettingsOption>
            {
                new SettingsOption(true, "Find original version if no remix", SettingsOptionType.NoRemixFindOriginal),
                new SettingsOption(true, "Find original version if no acoustic version", SettingsOptionType.ReplaceAcoustic),
                new SettingsOption(true, "Find original version if no featuring one", SettingsOptionType.NoFeatOriginal),
                new SettingsOption(true, "Find remix version if no original", SettingsOptionType.NoOriginalFindRemix),
                new SettingsOption(true, "Find remaster version if no original", SettingsOptionType.NoOriginalRemaster),
                new SettingsOption(true, "Skip \"Karaoke\" versions if no original", SettingsOptionType.SkipKaraoke),
                new SettingsOption(true, "Skip 12\" versions if no original", SettingsOptionType.SkipTwelveInchVersions),

                new SettingsOption(true, "Skip \"Single\" words", SettingsOptionType.SkipSingle , "Single"),
                new SettingsOption(true, "Skip \"Remastered\" words", SettingsOptionType.SkipRemastered , "Remastered"),
                new SettingsOption(true, "Skip \"Edit\" words", SettingsOptionType.SkipEdit, "Edit"),
                new SettingsOption(true, "Skip \"Original Mix\" words ", SettingsOptionType.SkipOriginalMix),
                new SettingsOption(true, "Skip \"EP\" words", SettingsOptionType.SkipEP, "EP"),
                new SettingsOption(true, "Skip \"Mix Cut\" words", SettingsOptionType.SkipMixCut, "Mix Cut"),

                new SettingsOption(true, "Skip songs with not matched artists", SettingsOptionType.SkipNotMatchedArtists),
                new SettingsOption(false, "Skip songs with not matched albums", SettingsOptionType.SkipNotMatchedAlbums),
                new SettingsOption(true, "Transfer even if 'Artist' column is empty", SettingsOptionType.TransferIfArtistEmpty),
                new SettingsOption(true, "Advanced songs matching algorithms", "More songs will be copied but it may cause matching accuracy decrease", SettingsOptionType.AdvancedSearch),

            };
            var csvSettings = new List<SettingsOption>
            {
                new SettingsOption(true, "Transfer data into 1 CSV file", SettingsOptionType.CSVToSingleFile),
            };

            var amazonSettings = new List<SettingsOption>
            {
                new SettingsOption(false, "Follow artists after transfer", SettingsOptionType.AmazonFollowArtists)
            };

            var transferSettingsTab = new SettingsTab("Transfer Settings", transferSettings);
            var csvSettingsTab = new SettingsTab("CSV Settings", csvSettings);
            var amazonSettingsTab = new SettingsTab("Amazon Settings", amazonSettings);

            // Order matters here: the first tab added becomes each instance's initial
            // SelectedSettingTab.
            SettingsTabs.Add(transferSettingsTab);
            SettingsTabs.Add(csvSettingsTab);
            SettingsTabs.Add(amazonSettingsTab);
        }

        public SettingsViewModel(MainViewModelBase m) : base(m)
        {
            AddWordCommand = new RelayCommand(AddWord);

            Title = "Settings";

            LogoKey = LogoStyleKey.ChartsLogo;

            MainViewModel.NeedLogin = this;

            // First() throws if SettingsTabs is empty, which cannot happen after the static
            // constructor unless the public setter replaced the list. Assigning the "Transfer
            // Settings" tab also sets AutoRetryOptionRequired to true.
            SelectedSettingTab = SettingsTabs.First();

        }

        public RelayCommand AddWordCommand
        {
            get => _addWordCommand; set
            {
                if (Equals(_addWordCommand, value))
                {
                    return;
                }

                _addWordCommand = value;

                RaisePropertyChanged();
            }
        }

        public static List<SettingsOption> AllSettings
        {
            // The flattened list is built on the first read and then reused, so options or tabs
            // added afterwards are not seen by AllSettings or IsSettingOptionRequired.
            get => _allSettings ?? (_allSettings = SettingsTabs.SelectMany(x => x.Options).ToList());
        }

        /// <summary>
        /// AutoRetry is a per-instance option that belongs to no tab, so AllSettings as built here
        /// does not contain it.
        /// </summary>
        private SettingsOption _autoRetry = new SettingsOption { IsSelected = true, Title = "Auto retry transfer for not found songs", Type = SettingsOptionType.AutoRetry };
        public SettingsOption AutoRetry
        {
            get => _autoRetry;
            set
            {
                if (Equals(_autoRetry, value))
                {
                    return;
                }

                _autoRetry = value;

                RaisePropertyChanged();
            }
        }

        public bool AutoRetryOptionRequired
        {
            get => _autoRetryOptionRequired;
            set
            {
                if (_autoRetryOptionRequired == value)
                {
                    return;
                }

                _autoRetryOptionRequired = value;

                RaisePropertyChanged();
            }
        }

        public string NewDeleteWord
        {
            get => _newDeleteWord;
            set
            {
                // The comparison is ordinal, so a change only in letter case, such as "edit" to
                // "Edit", still counts as a change and raises the notification.
                if (string.Equals(_newDeleteWord, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _newDeleteWord = value;

                RaisePropertyChanged();
            }
        }

        public SettingsTab SelectedSettingTab
        {
            get => _selectedSettingTab;
            set
            {
                if (Equals(_selectedSettingTab, value))
                {
                    return;
                }

                _selectedSettingTab = value;

                RaisePropertyChanged();

                // For example, selecting "CSV Settings" gives false, while "Transfer Settings" or
                // null gives true; the match is exact and case-sensitive.
                if(value!= null && value.Name != "Transfer Settings")
                {
                    AutoRetryOptionRequired = false;
                }
                else
                {
                    AutoRetryOptionRequired = true;
                }
            }
        }

        /// <summary>
        /// Adds NewDeleteWord exactly as entered, even when it is null or empty, and does not clear
        /// it afterwards.
        /// </summary>
        public void AddWord()
        {
            DeleteWords.Add(NewDeleteWord);
        }

        /// <summary>
        /// Navigation to the "SettingsPage" key is handed to BeginInvokeOnMainThread, while
        /// SelectedItem is assigned directly on the calling thread.
        /// </summary>
        public override void SelectService()
        {
            BeginInvokeOnMainThread(() =>
            {
                MainViewModel.NavigationService.NavigateTo("SettingsPage");
            });

            MainViewModel.SelectedItem = this;
        }

        /// <summary>
        /// Returns the IsSelected of the first option whose Type matches, or false when no tab
        /// option has that type; each type appears once in the lists built above.
        /// </summary>
        public static bool IsSettingOptionRequired(SettingsOptionType arg)
        {
            var settingOption = AllSettings.FirstOrDefault(x => x.Type == arg);

            return settingOption != null && settingOption.IsSelected;
        }
    }
}
