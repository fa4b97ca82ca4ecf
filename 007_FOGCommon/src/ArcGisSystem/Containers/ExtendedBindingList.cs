using System.ComponentModel;

namespace FOG.Common.ArcGisSystem.Containers
{
    /// <summary>
    /// Binding list that tells of a removal before it happens (<see cref="ListChanging"/>, with the
    /// item still at its index) and that stays silent while it is set up from outside; it sorts
    /// as the sortable list does (ApplySort).
    /// </summary>
    public class ExtendedBindingList<T> : SortableBindingList<T>
    {
        /// <summary>
        /// Raised before an item is removed; NewIndex and OldIndex give its index.
        /// </summary>
        public event ListChangedEventHandler ListChanging;

        /// <summary>
        /// While true, neither ListChanging nor ListChanged is raised.
        /// </summary>
        public bool IsExternalInitialization { get; set; }

        protected override void RemoveItem(int index)
        {
            OnListChanging(new ListChangedEventArgs(ListChangedType.ItemDeleted, index, index));
            base.RemoveItem(index);
        }

        protected virtual void OnListChanging(ListChangedEventArgs e)
        {
            if (IsExternalInitialization)
            {
                return;
            }
            var handler = ListChanging;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected override void OnListChanged(ListChangedEventArgs e)
        {
            if (IsExternalInitialization)
            {
                return;
            }
            base.OnListChanged(e);
        }
    }
}
