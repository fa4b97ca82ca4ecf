/*
 * Holds manual assignment components in an ordered list and reports every add and remove through
 * one Changed event. Adding goes through AddNoEvents, which subscribes to the item's own Changed
 * event, so changes inside an item bubble up with this collection as sender. RemoveAllWhere
 * removes matching items and hands each kept item to the derived class through
 * RemoveFromChildrenIfAny, so nested collections are filtered with the same condition.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using FOG.Interfaces;

namespace FOG.Project.Catchment.Assignment.Manual.Model
{
    public abstract class BaseManualAssignmentComponentCollection<T> : IManualAssignmentComponentCollection, IEnumerable,
                                                                        IManualAssignmentComponentCollectionImpl where T : IManualAssignmentComponent
    {
        #region Events

        public event EventHandler<ManualAssignmentChangedEventArgs> Changed;
        #endregion

        private readonly Collection<T> m_internalList = new Collection<T>();

        #region Queries

        public bool Contains(IFogElement element, string id)
        {
            return IndexOf(element, id) > -1;
        }

        /// <summary>
        /// Element is matched by reference and ID by ordinal string equality, and both must match,
        /// so the same ID under another element instance returns -1.
        /// </summary>
        public int IndexOf(IFogElement element, string id)
        {
            for (int iter = 0; iter < m_internalList.Count; iter++)
            {
                if (ReferenceEquals(m_internalList[iter].Element, element))
                    if (m_internalList[iter].ID == id)
                        return iter;
            }
            return -1;
        }

        protected int Count
        {
            get { return m_internalList.Count; }
        }

        int IManualAssignmentComponentCollectionImpl.Count
        {
            get { return Count; }
        }

        IManualAssignmentComponent IManualAssignmentComponentCollectionImpl.this[int index]
        {
            get { return m_internalList[index]; }
        }

        /// <summary>
        /// Removes by position without raising Changed and without unsubscribing from the item.
        /// </summary>
        void IManualAssignmentComponentCollectionImpl.RemoveAt(int index)
        {
            m_internalList.RemoveAt(index);
        }

        /// <summary>
        /// Each match raises its own Remove event carrying the removed component; a matching item
        /// is dropped whole, so its children are not visited.
        /// </summary>
        public void RemoveAllWhere(Predicate<IManualAssignmentComponent> condition)
        {
            for (int iter = 0; iter < m_internalList.Count; iter++)
            {
                IManualAssignmentComponent sourceComponent = m_internalList[iter];
                if (condition(sourceComponent))
                {
                    // The decrement makes the loop re-check the slot the next item shifts into:
                    // for [A, B, C] with A and B matching, both are removed at index 0 and C is
                    // then tested at index 0.
                    m_internalList.RemoveAt(iter--);
                    var args = new ManualAssignmentChangedEventArgs(NotifyCollectionChangeAction.Remove,
                                                                    sourceComponent, null);
                    OnChanged(args);
                }
                else
                    RemoveFromChildrenIfAny(sourceComponent, condition);
            }
        }

        /// <summary>
        /// Needed for setting up AssignmentTargets only
        /// </summary>
        protected abstract void RemoveFromChildrenIfAny(IManualAssignmentComponent sourceComponent,
                                                        Predicate<IManualAssignmentComponent> condition);

        #endregion

        #region Index specific methods

        /// <summary>
        /// Raises one AddSingle event carrying the new item, after it is stored and hooked.
        /// </summary>
        public void Add(T item)
        {
            AddNoEvents(item);
            var args = new ManualAssignmentChangedEventArgs(NotifyCollectionChangeAction.AddSingle,
                                                            null, item);
            OnChanged(args);
        }

        protected virtual void AddNoEvents(T item)
        {
            SetupChangedEvent(item);
            m_internalList.Add(item);
        }

        #endregion

        /// <summary>
        /// Leaves item subscriptions in place and raises nothing; callers unhook items and raise
        /// their own event.
        /// </summary>
        protected void ClearWithoutEvents()
        {
            m_internalList.Clear();
        }

        #region Events

        protected virtual void SetupChangedEvent(IManualAssignmentComponent item)
        {
            item.Changed += OnItemChanged;
        }
        protected virtual void CancelChangedEvent(IManualAssignmentComponent item)
        {
            item.Changed -= OnItemChanged;
        }

        /// <summary>
        /// Re-raises an item's event unchanged, with this collection as the sender.
        /// </summary>
        private void OnItemChanged(object sender, ManualAssignmentChangedEventArgs e)
        {
            OnChanged(e);
        }

        protected void OnChanged(ManualAssignmentChangedEventArgs e)
        {
            Changed?.Invoke(this, e);
        }
        #endregion

        public IEnumerator<T> GetEnumerator()
        {
            return m_internalList.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
