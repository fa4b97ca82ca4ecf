using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using FOG.Interfaces;
using System.Linq;
using System.Collections.Specialized;
using System.ComponentModel;

namespace FOG.Project.Objects.PocoParameters
{
    /// <summary>
    /// Implements base functionality for collection of buffered <see cref="PocoParameter"/>
    /// </summary>
    public abstract partial class FogPocoParameterBufferCollectionBase<T> : 
        IFogList<T> where T : ITracksStatus, IPocoParameterBuffer 
    {
        #region Protected members

        /// <summary>
        /// List of stored items.
        /// </summary>
        protected ObservableCollection<T> m_itemList = new ObservableCollection<T>();

        /// <summary>
        /// List of deleted items.
        /// </summary>
        protected List<T> m_deleteItemList = new List<T>();

        /// <summary>
        /// Initializes the collection.
        /// </summary>
        protected FogPocoParameterBufferCollectionBase()
        {
            m_itemList.CollectionChanged += OnItemCollectionChanged;
        }
        #endregion

        #region Private members

        /// <summary>
        /// Capturing collection changes locally.
        /// </summary>       
        private void OnItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            //Individually hook removed and added items
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                // Only Remove and Add are handled. Clear raises Reset with no old items, so
                // cleared items get no Deleted status and do not enter the delete store.
                foreach (T item in e.OldItems)
                {
                    OnItemRemovedFromCollection(item);
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (T item in e.NewItems)
                {
                    OnItemAddedToCollection(item);
                }
            }
        }
		
		#endregion

        #region public functions

        /// <summary>
        /// Adding recurrent items
        /// </summary>
        /// <param name="items">Items to be added</param>
        public void Add(params T[] items)
        {
            foreach (T t in items)
            {
                m_itemList.Add(t);
                RemoveIfDeleted(t);
            }
        }

        /// <summary>
        /// Takes an item that arrived already marked Deleted back out, once the add notification has finished.
        /// </summary>
        /// <param name="item">Item just added to the collection</param>
        private void RemoveIfDeleted(T item)
        {
            if (item.Status == FogRowStatuses.Deleted)
                this.Remove(item);
        }

        /// <summary>
        /// Event hook used when item is added
        /// </summary>
        /// <param name="item">Item added to the collection</param>
        protected virtual void OnItemAddedToCollection(T item)
        {
            // Make sure to subscribe to the potential change event
            // so we can always have a registration
            this.SubscribeToChangedEvent(item);

            // An item that arrives already marked Deleted through Add or Insert is taken back out
            // by RemoveIfDeleted after this notification. Its removal goes through
            // OnItemRemovedFromCollection, so it lands in the delete store and raises ItemRemoved
            // instead of staying in the visible list.
        }

        /// <summary>
        /// Insert an item to a specific position in the collection underneath
        /// </summary>
        /// <param name="position">Position</param>
        /// <param name="item">Item to be inserted</param>
        public void Insert(int position, T item)
        {
            m_itemList.Insert(position, item);
            RemoveIfDeleted(item);
        }

        /// <summary>
        /// Removes an item from the collection if it is contained in it
        /// </summary>
        /// <param name="items">Items to be removed</param>
        public void Remove(params T[] items)
        {
            foreach (T t in items)
                m_itemList.Remove(t);
        }

        public void RemoveAll()
        {
            // The list is copied first because each Remove changes m_itemList, and enumerating it
            // while removing would throw.
            T[] toArray = m_itemList.ToArray();
            Remove(toArray);
            // AllItemsRemoved fires only after every item has already raised its own ItemRemoved.
            OnAllItemsRemoved();
        }

        /// <summary>
        /// Event hook used when item is removed
        /// </summary>
        /// <param name="item">Item removed from the collection</param>
        protected virtual void OnItemRemovedFromCollection(T item)
        {
            // Only store items that are not new in the delete store. New items
            // can be properly handled without loading
            if (item.Status != FogRowStatuses.Created)
            {
                // New items were never stored, so they have nothing to delete later; only loaded
                // items are kept for deletion. A loaded item removed twice would be added here
                // twice.
                this.m_deleteItemList.Add(item);
            }

            // The status is set after the delete-store check, because that check needs the status
            // from before removal.
            item.Status = FogRowStatuses.Deleted;
            this.OnItemRemoved(item);
        }

        /// <summary>
        /// Accesses particular item stored under
        /// </summary>
        /// <param name="index">Index of the element</param>
        /// <returns>Element</returns>
        public T this[int index]
        {
            get { return m_itemList[index]; }
        }

        /// <summary>
        /// Clears collection
        /// </summary>
        public virtual void Clear()
        {
            // Unsubscribe from all events registered by this event
            foreach(T item in this.m_itemList)
            {
                // Items are unsubscribed before the list is cleared because the Reset raised by
                // Clear does not call OnItemRemovedFromCollection for each item.
                this.UnsubscribeFromChangedEvent(item);
            }

            // Clear local containers that keeps items
            this.m_itemList.Clear();
            // The delete store is also emptied, so after Clear, CheckIfCollectionHasBeenUpdated
            // reports no pending deletes.
            this.m_deleteItemList.Clear();
        }

        /// <summary>
        /// Getting the amount of items stored under
        /// </summary>      
        public int Count { get { return this.m_itemList.Count; } }

        /// <summary>
        /// Collecting items from the collection according to a particular status.
        /// </summary>
        /// <param name="status">Status of the items to be retrieved.</param>
        /// <returns>List of items having particular status.</returns>
        public IEnumerable<T> CollectRowsOfStatus(FogRowStatuses status)
        {
            List<T> rv = new List<T>();
            // Deleted rows come from the delete store, because removed items are no longer in the
            // live list. New items that were removed never show up under any status.
            rv.AddRange(
                status != FogRowStatuses.Deleted
                ? this.Where(item => item.Status == status)
                : m_deleteItemList);
            return rv;
        }

        public bool CheckIfCollectionHasBeenUpdated()
        {
            // True if anything was deleted or any live item is New, Modified or otherwise not
            // Unchanged.
            return m_deleteItemList.Any() || this.Any(item => item.Status != FogRowStatuses.Unchanged);
        }

        /// <summary>
        /// Accesses the underlying data source for collection.
        /// </summary>
        public ObservableCollection<T> DataSource
        {
            get { return this.m_itemList; }
        }
		
		#endregion

        #region Interface IFogList implementation

		/// <summary>
		/// Signle that some of the items has been changed
		/// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Handler propagating <see cref="INotifyPropertyChanged" /> of particular item in the collection.
        /// </summary>
        /// <param name="sender">Object that is changed</param>
        /// <param name="e">Event argument</param>
        protected void OnPropertyChanged(T sender, PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(sender, e);
            }
        }

        /// <summary>
        /// Signal that some of the items is about to be changed
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// Handler propagating <see cref="INotifyPropertyChanging" /> of particular item in the collection.
        /// </summary>
        /// <param name="sender">Object that is changing</param>
        /// <param name="e">Event argument</param>
        protected void OnPropertyChanging(T sender, PropertyChangingEventArgs e)
        {
            if (PropertyChanging != null)
            {
                PropertyChanging(sender, e);
            }
        }

        /// <summary>
        /// Delegated event capturing the change of the item's values hashed inside the implementing class
        /// </summary>
        public event EventHandler<ItemChangedEventArgs<T>> ItemChanged;

        /// <summary>
        /// Protected invocation of the value changed event.
        /// </summary>
        /// <param name="item">Item signaled as changed.</param>
        protected void OnItemChanged(T item)
        {
            if (this.ItemChanged != null)
            {
                this.ItemChanged(this, new ItemChangedEventArgs<T>(item));
            }
        }

        /// <summary>
        /// Capturing the removal of individual members from the collection
        /// </summary>
        public event EventHandler<ItemDeleteEventArgs<T>> ItemRemoved;

        /// <summary>
        /// Protected invocation of the removed item event.
        /// </summary>
        /// <param name="item">Item signaled as removed.</param>
        protected void OnItemRemoved(T item)
        {
            if (this.ItemRemoved != null)
            {
                this.ItemRemoved(this, new ItemDeleteEventArgs<T>(item));
            }
        }

        /// <summary>
        /// Event fired when all items has been removed from this list
        /// </summary>
        public event EventHandler AllItemsRemoved;

        /// <summary>
        /// Protected invocation of the all items removed event.
        /// </summary>
        protected void OnAllItemsRemoved()
        {
            if (this.AllItemsRemoved != null)
            {
                this.AllItemsRemoved(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Hooks the item's property change notifications to the collection. Removing the handlers
        /// first keeps a single registration when the same item is added again.
        /// </summary>
        /// <param name="item">Item whose changes are tracked</param>
        protected void SubscribeToChangedEvent(T item)
        {
            this.UnsubscribeFromChangedEvent(item);
            item.PropertyChanging += OnItemPropertyChanging;
            item.PropertyChanged += OnItemPropertyChanged;
        }

        /// <summary>
        /// Detaches the handlers set by <see cref="SubscribeToChangedEvent"/>. Detaching an item that
        /// was never hooked does nothing.
        /// </summary>
        /// <param name="item">Item no longer tracked</param>
        protected void UnsubscribeFromChangedEvent(T item)
        {
            item.PropertyChanging -= OnItemPropertyChanging;
            item.PropertyChanged -= OnItemPropertyChanged;
        }

        /// <summary>
        /// Eventhook capturing the "from" value associated with the event catcher
        /// </summary>
        /// <param name="sender">Item</param>
        /// <param name="e">Event item</param>
        private void OnItemPropertyChanging(object sender, PropertyChangingEventArgs e)
        {
            // The status and property-change hooks assume the sender is always a tracked item of
            // type T.
            T item = (T)sender;

            // Get the old value of the property: http://stackoverflow.com/a/2750074
            object oldValue = typeof(T).GetProperty(e.PropertyName).GetValue(item, null);

            // The old value is read by reflection before the change is applied; this needs a
            // public instance property on T with that exact name, or GetProperty returns null and
            // the call throws.
            this.OnItemValueChanging(item, e.PropertyName, oldValue);
        }

        /// <summary>
        /// Eventhook propagating the event associated with a value change on the item.
        /// </summary>
        /// <param name="sender">Item</param>
        /// <param name="e">Event item</param>
        private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            T item = (T)sender;

            // Check if status should change
            if (item.Status == FogRowStatuses.Unchanged)
            {
                // Only Unchanged items become Modified; New stays New, so an edited new row is
                // still inserted and not updated.
                item.Status = FogRowStatuses.Modified;
            }

            // Propagate status
            this.OnItemValueChanged(item, e.PropertyName);
        }

        /// <summary>
        /// Propagating the event capturing the changing value within the item responsible for the event
        /// </summary>
        /// <param name="sender">Item handling the change</param>
        /// <param name="propertyName">Name of the property having changed value.</param>
        /// <param name="previousValue">The value of the property before it is changed.</param>
        protected virtual void OnItemValueChanging(T sender, string propertyName, object previousValue)
        {
            this.OnPropertyChanging(sender, new PropertyChangingEventArgs(propertyName));
        }

        /// <summary>
        /// Propagating the event capturing the changed value within the item responsible for the event
        /// </summary>
        /// <param name="sender">Item handling the change</param>
        /// <param name="propertyName">Name of the property having changed value.</param>
        protected virtual void OnItemValueChanged(T sender, string propertyName)
        {
            this.OnPropertyChanged(sender, new PropertyChangedEventArgs(propertyName));
            this.OnItemChanged(sender);
        }

        #endregion

        #region Interface IEnumerable implementation

        /// <summary>
        ///  Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>IEnumerator object that can be used to iterate through the collection</returns>
        public IEnumerator<T> GetEnumerator()
        {
            return this.m_itemList.GetEnumerator();
        }

        /// <summary>
        ///  Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>IEnumerator object that can be used to iterate through the collection</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region Interface IDisposable implementation

        public virtual void Dispose()
        {
            // Cleanup potential pending event subscribers
            this.Clear();

            // Clear runs before the handler is detached, so the Reset event from clearing is still
            // delivered while the collection is being disposed.
            if (this.m_itemList != null)
                this.m_itemList.CollectionChanged -= OnItemCollectionChanged;

            // After Dispose the collection cannot be used; any further call fails on the null
            // lists.
            m_itemList = null;
            m_deleteItemList = null;
        }
        #endregion

    }

    /// <summary>
    /// Simple implementation of <see cref="FogPocoParameterBufferCollectionBase{T}"/>
    /// </summary>
    /// <typeparam name="T">Type to be buffered</typeparam>
    public class FogSimplePocoBufferCollection<T> : FogPocoParameterBufferCollectionBase<T> where T : ITracksStatus, IPocoParameterBuffer
    {}
}
