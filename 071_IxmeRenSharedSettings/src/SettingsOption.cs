/*
 * One selectable boolean setting: its type, title, tooltip and minimum license are fixed at
 * construction, IsSelected holds the live value, and SetDefault puts back the default passed to
 * the constructor, which may differ from the initial selection.
 */
using Newtonsoft.Json;
using IxmeRen.Shared.Json.Converters;
using IxmeRen.Shared.Licensing.Enum;
using IxmeRen.Shared.Settings.Enums;
using IxmeRen.Shared.SharedAbstractions.Interfaces;

namespace IxmeRen.Shared.Settings
{
    public class SettingsOption: ISelectable
    {
        private readonly bool _default;

        public bool CanSelect { get; set; } = true;

        public virtual bool IsSelected { get; set; }
        [JsonIgnore] public virtual bool IsActive { get; set; }

        /// <summary>
        /// With default Newtonsoft settings only Type, IsSelected and CanSelect are serialized; the
        /// rest carry JsonIgnore and the private default is a field.
        /// </summary>
        [JsonConverter(typeof(StrictEnumConverter))]
        public SettingsOptionType Type { get; }

        [JsonIgnore] public string ToolTip { get;  }

        [JsonIgnore] public string Title { get;  }
        [JsonIgnore] public IxmeRenLicense MinimumLicenseRequired { get; }

        public SettingsOption(SettingsOptionType type, bool defaultValue, bool isSelected, string title, string tooltip, IxmeRenLicense minLicense)
        {
            _default = defaultValue;

            Type = type;
            IsSelected = isSelected;
            Title = title;
            ToolTip = tooltip;
            MinimumLicenseRequired = minLicense;
        }

        public void SetDefault()
        {
            IsSelected = _default;
        }
    }
}
