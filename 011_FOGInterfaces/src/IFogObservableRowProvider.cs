/*
 * A row provider that notifies property changing and changed, plus events for a row value change
 * and an external row change.
 */
using System;
using System.ComponentModel;

namespace FOG.Interfaces
{
    public interface IFogObservableRowProvider : IFogRowProvider, INotifyPropertyChanged, INotifyPropertyChanging
    {
        event EventHandler<ItemPropertyChangedEventArgs<IFogObservableRowProvider>> RowValueChanged;

        event EventHandler RowExternallyChanged;
    }
}
