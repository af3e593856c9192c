/*
 * Exposes two static converters that ask an initialization manager view model, through the
 * IsAccountManager and IsMultiAccountManager extension methods, which kind of manager it is.
 */
using Avalonia.Data.Converters;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Extensions;

namespace IxmeRen.Views.Converters;

public static class InitializatorConverters
{
    public static readonly IValueConverter IsAccountManager =
        new FuncValueConverter<InitializationManagerViewModelBase, bool>(x => x.IsAccountManager());

    public static readonly IValueConverter IsMultiAccountManager =
        new FuncValueConverter<InitializationManagerViewModelBase, bool>(x => x.IsMultiAccountManager());
}
