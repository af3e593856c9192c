using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels;

/// <summary>
/// Root of the program's view models: a ReactiveObject with a setter that raises change
/// notification only when the value changes.
/// </summary>
public class ViewModelBase : ReactiveObject
{
    public PageViewModels.MainViewModel MainViewModel => global::IxmeRen.ViewModels.Constants.GlobalContainer.MainVm;

    protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
    {
        if (EqualityComparer<T>.Default.Equals(field, value))
        {
            return false;
        }

        this.RaisePropertyChanging(propertyName);
        field = value;
        this.RaisePropertyChanged(propertyName);
        return true;
    }
}
