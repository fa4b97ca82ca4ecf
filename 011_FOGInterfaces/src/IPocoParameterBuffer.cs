using System.ComponentModel;

namespace FOG.Interfaces
{
    /// <summary>
    /// Plain object holding parameter values; it tells about each change of its values.
    /// </summary>
    public interface IPocoParameterBuffer : INotifyPropertyChanged, INotifyPropertyChanging
    {
    }
}
