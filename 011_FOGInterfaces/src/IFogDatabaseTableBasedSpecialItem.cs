/*
 * Special item backed by a database table row and identified by OID. It combines the parameter,
 * row provider and property-change notification contracts.
 */
using System.ComponentModel;

namespace FOG.Interfaces
{
    public interface IFogDatabaseTableBasedSpecialItem :
        IFogTableBasedSpecialItem, IFogVisualSpecialObject, IDistinguishable, IFogDoubleFormater, IRenamable,
        IFogParameter, IFogParameterBuffer, IFogObservableRowProvider, IFogRowProvider,
        INotifyPropertyChanged, INotifyPropertyChanging
    {
        int OID { get; }
    }
}
