using System;

using FOG.Interfaces;

namespace FOG.Project.Objects.Row
{
    /// <summary>
    /// Returns an object being deleted from an <see cref="RowProviderCollection{T}"/>
    /// </summary>
    /// <typeparam name="T">Row provider type parameter</typeparam>
    public class RowProviderItemDeleteEventArgs<T>:EventArgs where T:IFogRowProvider
    {
        /// <summary>
        /// The row provider that is being deleted
        /// </summary>
        public T Item { get; set; }
    }
}
