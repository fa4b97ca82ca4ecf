using System;
using FOG.Interfaces;

namespace FOG.Project.Objects.Row
{
    /// <summary>
    /// Arguments for events being raised from uniqueness-guaranteed row provider collection
    /// </summary>
    /// <typeparam name="T">Row process type</typeparam>
    public class RowProviderItemRenameEventArgs<T> : EventArgs where T : IFogRowProvider
    {
        /// <summary>
        /// Row provider
        /// </summary>
        public T Item { get; set; }

        /// <summary>
        /// Former identifier
        /// </summary>
        public string OldId { get; set; }
    }
}
