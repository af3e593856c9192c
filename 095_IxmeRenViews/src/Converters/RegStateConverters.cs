/*
 * Static boolean converters that classify a registration state for bindings.
 */
using Avalonia.Data.Converters;
using IxmeRen.ViewModels.Enum;

namespace IxmeRen.Views.Converters;

public static class RegStateConverters
{
    public static readonly IValueConverter IsUnlogged =
        new FuncValueConverter<RegistrationState, bool>(x => x == RegistrationState.Nonlogin);

    /// <summary>
    /// Ready counts both a logged-in state and one where no registration is needed; Nonlogin maps
    /// only to IsUnlogged.
    /// </summary>
    public static readonly IValueConverter IsReady =
        new FuncValueConverter<RegistrationState, bool>(x => x == RegistrationState.Logged || x == RegistrationState.RegistrationNotRequired);
}
