/*
 * Two-way binds a selecting control's SelectedItem to a view model property with ReactiveUI. Both
 * directions are rebuilt each time the control gets a new non-null ItemsSource.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using IxmeRen.Shared.Sentry;
using ReactiveUI;

namespace IxmeRen.Views.Helpers;

public static class SelectingItemsControlBindingHelper
{
    /// <summary>
    ///     Bind <see cref="SelectingItemsControl.SelectedItem"/> to the <paramref name="vmPropertySelector"/>.
    /// </summary>
    /// <typeparam name="T">Type of the DataContext.</typeparam>
    /// <param name="targetControl">Control for binding.</param>
    /// <param name="targetVm">DataContext for binding.</param>
    /// <param name="vmPropertySelector">Selector for DataContext property.</param>
    /// <returns>Returns disposable subscription. For unbinding call <see cref="IDisposable.Dispose"/>.</returns>
    public static IDisposable BindSelectedItem<T>(this SelectingItemsControl targetControl, T targetVm,
        Expression<Func<T, object>> vmPropertySelector) where T : class
    {
        CompositeDisposable propertiesDisposables = [];
        IDisposable itemsSourceObservable = targetControl.GetObservable(ItemsControl.ItemsSourceProperty)
            .Where(x => x != null)
            .Subscribe(_ =>
            {
                // Clearing disposes the bindings made for the previous items source, so only one
                // pair is active at a time.
                propertiesDisposables.Clear();

                // The view model to control direction pushes the current property value right
                // away.
                propertiesDisposables.Add(targetVm.WhenAnyValue(vmPropertySelector)
                    .BindTo(targetControl, x => x.SelectedItem));

                // Null selections are not written back, so clearing the selection in the UI leaves
                // the view model value as it was.
                propertiesDisposables.Add(targetControl.WhenAnyValue(x => x.SelectedItem)
                    .Where(x => x != null)
                    .BindTo(targetVm, vmPropertySelector));
            }, e =>
            {
                // Errors from the items-source stream are only logged; after an error, no new
                // bindings are created.
                IxmeRenLogger.Logger.LogException(e);
            }, () =>
            {
                propertiesDisposables.Clear();
            });

        // Disposing ends the ItemsSource subscription first, so no rebind can happen, and then the
        // active pair of bindings.
        return Disposable.Create(() =>
        {
            itemsSourceObservable.Dispose();
            propertiesDisposables.Dispose();
        });
    }
}
