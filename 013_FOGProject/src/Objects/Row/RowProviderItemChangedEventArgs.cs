/*
 * Event arguments carrying the single row provider that an event concerns.
 */
using System;
using FOG.Interfaces;

namespace FOG.Project.Objects.Row
{
    public class RowProviderItemChangedEventArgs<T> : EventArgs where T : IFogRowProvider
    {
        public T Item { get; set; }
    }
}
