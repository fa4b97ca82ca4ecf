using System;
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;

namespace FOG.Project.Results
{
    /// <summary>
    /// Representation of the result namt manager as a bussiness entity. 
    /// </summary>
    public abstract class FogResultNamesList : IFogResultNamesList, IDisposable
    {
        /// <summary>
        /// The currently selected management.
        /// </summary>
        private IFogResultName m_current;

        #region IFOGResultManagerList Members

        /// <summary>
        /// Gets the i enumerable of all result namess.
        /// </summary>
        /// <value>
        /// The i enumerable of all result namess.
        /// </value>
        public abstract IEnumerable<IFogResultName> Items { get; }

        /// <summary>
        /// Loads the entire result list from repository/database.
        /// </summary>
        protected abstract void LoadEntireResultListFromRepository();

        /// <summary>
        /// Do all actual operations required in order to save current state of the object.
        /// </summary>
        protected abstract void DoSave();

        #endregion IFOGResultManagerList Members

        /// <summary>
        /// Gets or sets a value indicating whether this class has to skip saving each time a change has happend.
        /// Example: 
        /// each time a new result names is created, the save method is called, the conversion from a FOGResultManager to a irow is executed and all tables are copied.
        /// This is neeeded if the application ends unexpectable. On the other hand, it has an negative impact on the performance. In case of the creation of a result manager
        /// via PDA CSV import we could not save each time the object is treated,
        /// but preserve all data in memory and convert it to a database and save it in one operation. 
        /// </summary>
        /// <value>
        ///   <c>true</c> if [no save]; otherwise, <c>false</c>.
        /// </value>
        private bool NoSave { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [no current result manage notification].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [no current result manage notification]; otherwise, <c>false</c>.
        /// </value>
        private bool NoCurrentItemChangeNotification { get; set; }

        /// <summary>
        /// Occurs when [current result manager object changed].
        /// </summary>
        public event EventHandler CurrentResultManagerObjectChanged;

        /// <summary>
        /// Occurs when [result name changed].
        /// </summary>
        public event EventHandler ResultNameChanged;

        /// <summary>
        /// Updates this instance of the result manger list.
        /// </summary>
        public void Update()
        {
            // The list is reloaded first, so the current status is worked out from fresh Items.
            LoadEntireResultListFromRepository();
            UpdateCurrentResult();
        }

        /// <summary>
        /// The the information on the result namess that this object is holding will be updated,
        /// but the current status will not be changed. </summary>
        public void UpdateNotChangingCurrent()
        {
            // Reloads the list, then takes the current item from the reloaded flags without saving
            // or notifying.
            LoadEntireResultListFromRepository();
            ReinitializeCurrentResultName();
        }

        /// <summary>
        /// Updates the current result of correct result name to true, and all others to false.
        /// </summary>
        public void UpdateCurrentResult()
        {
            // Picks the current-marked item with the latest ImportDate. Null here means no item is
            // marked current, and the existing Current is then left alone.
            IFogResultName result = GetCurrentResultObjectAccordingToRepository();
            // If the current result manager was unchanged
            // do nothing, except dropping all inconsintent "current" status 
            if (result != null && Current != null && result.GUID == Current.GUID)
            {
                // Current is unchanged, so no event is raised. Stale current flags on other items
                // are still cleared and saved.
                DropInvalidCurrentStatus();
                return;
            }
            // If there is no current result (otherwise we would have left it alone
            // or it is really not existing anymore - so we should drop the current object
            // without replacing it)
            if (null == result)
            {
                // do not change the current result name, 
                // because it should have been copied elsewhere (e.g. to a newly created resultName)
                // do not check other results.
                return;
            }
            // If all is the same
            if (Current != null && result.GUID == Current.GUID)
            {
                // and we have not yet set the current result name
                // do not change the current result name.
                return;
            }

            // Set the current item to the new result name.
            Current = result;

            // If we really have a result
            if (Current != null)
            {
                // drop all "IsCurrent" status from all others.
                DropInvalidCurrentStatus();
            }
        }

        /// <summary>
        /// Ensures that all ResuntNames NOT CURRENT really have false in their IS_CURRENT status field.
        /// </summary>
        private void DropInvalidCurrentStatus()
        {
            // Items are compared with Current by reference, not by GUID.
            foreach (IFogResultName name in Items.Where(name => name != Current && name.IsCurrent))
            {
                // Drop all other is_current status
                name.IsCurrent = false;
            }

            // This save is skipped while NoSave is set.
            Save();
        }

        /// <summary>
        /// When a new current result name was selected the localy stored object has to be updated.
        /// </summary>
        private void ReinitializeCurrentResultName()
        {
            // Unlike UpdateCurrentResult, this takes the first current-marked item in Items order,
            // not the latest one. Other current flags are kept, and nothing is saved or raised. If
            // no item is marked current, Current becomes null.
            IFogResultName newCurrent = Items.Where(name => name.IsCurrent).FirstOrDefault();
            AssignCurrent(newCurrent);
        }

        /// <summary>
        /// Gets the current result object according to repository by checking for the itme last touched.
        /// </summary>
        /// <returns></returns>
        private IFogResultName GetCurrentResultObjectAccordingToRepository()
        {
            IFogResultName possibleItem = null;

            foreach (IFogResultName result in Items.Where(name => name.IsCurrent))
            {
                // Equal dates also replace the candidate, so among ties the last item in Items
                // order wins. For example, with current-marked dates 1, 3 and 3, the third item is
                // returned.
                if (possibleItem == null || !(result.ImportDate < possibleItem.ImportDate))
                {
                    possibleItem = result;
                }
            }

            return possibleItem;
        }

        #region IFogResultNamesList Members

        /// <summary>
        /// Gets or sets the current result manager.
        /// </summary>
        /// <value>The current result manager.</value>
        public IFogResultName Current
        {
            get
            {
                return m_current;
            }

            set
            {
                // If it is the same item
                // do nothing.
                if (m_current == value)
                {
                    // Assigning the same reference again does not save and raises no event.
                    return;
                }

                // If we had something selecte before
                if (m_current != null
                    && m_current.Row.RowStatus != FogRowStatuses.Deleted)
                {
                    // Rows already marked Deleted are not written to.
                    m_current.IsCurrent = false;
                }

                // Null is allowed and leaves no current item. A non-null value gets its IsCurrent
                // flag set.
                AssignCurrent(value);

                // The save happens before listeners are notified. Inside a SingleSaveOperation the
                // save is deferred, so listeners run before the data is written.
                Save();
                OnCurrentObjectChanged();
            }
        }
        #endregion IFogResultNamesList Members

        /// <summary>
        /// Assigns the current.
        /// </summary>
        /// <param name="current">The current.</param>
        protected void AssignCurrent(IFogResultName current)
        {
            m_current = current;

            // IsCurrent is written only when it is false, so an item that is already current is
            // not touched. This method neither saves nor notifies listeners.
            if (null != m_current && !m_current.IsCurrent)
            {
                m_current.IsCurrent = true;
            }
        }

        /// <summary>
        /// Hooks up the notification about changes of the current management.
        /// </summary>
        private void OnCurrentObjectChanged()
        {
            // When this is set, listeners get no event, but the save in the Current setter has
            // already run.
            if (NoCurrentItemChangeNotification)
            {
                return;
            }

            // Notify all listeners to the event.
            if (CurrentResultManagerObjectChanged != null)
            {
                CurrentResultManagerObjectChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Does the raiseing of ResultNameChanged Event with the sender and additional arguments.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected void OnResultNameValueChanged(Object sender, EventArgs e)
        {
            if (ResultNameChanged != null)
            {
                ResultNameChanged(sender, e);
            }
        }
        
        /// <summary>
        /// Does save the current state if the flag NoSave (used for mass operations in import scenarios) is false. For internal use mostly.
        /// </summary>
        public void Save()
        {
            // NoSave is true only inside a SingleSaveOperation. The final save is made when that
            // operation is disposed.
            if (NoSave)
            {
                return;
            }

            // Do saving of all the data accessed
            DoSave();
        }

        /// <summary>
        /// Adds the new result manager item and sets the current item to the item just
        /// added.
        /// </summary>
        /// <param name="item">The item.</param>
        public void AddNewCurrentItem(IFogResultName item)
        {
            // Saving is suspended while adding and is done once when the operation ends.
            using (new SingleSaveOperation(this))
            {
                // Add and the Current setter both run with saving suspended. Dispose runs even if
                // they throw, so one save happens at the end either way.
                Add(item);

                // Set the current result manager object to the just added item.
                Current = item;
            }
        }

        /// <summary>
        /// Adds the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        public abstract void Add(IFogResultName item);

        /// <summary>
        /// Deletes the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        public abstract void Delete(IFogResultName item);

        /// <summary>
        /// Clears this list from all entries. 
        /// NOTE: The entries are not really deleted, but just set to not visible.
        /// </summary>
        public abstract void Clear();

        #region IDisposable Members

        /// <summary>
        /// Finalizes an instance of the <see cref="FogResultNamesList"/> class.
        /// </summary>
        ~FogResultNamesList()
        {
            // Do not reclaim memory - disposer does that. 
            Dispose(false);
        }

        /// <summary>
        /// The class that does emable saving after the object has been done. Ensures via IDisposable patter...
        /// </summary>
        private class SingleSaveOperation : IDisposable
        {
            /// <summary>
            /// The parent object this class is created for
            /// </summary>
            private FogResultNamesList m_parent;

            /// <summary>
            ///     Initializes a new instance of the <see cref="SingleSaveOperation" /> class.
            /// </summary>
            /// <param name="parent">The parent.</param>
            public SingleSaveOperation(FogResultNamesList parent)
            {
                m_parent = parent;
                // This is a flag, not a counter. A nested SingleSaveOperation turns saving back on
                // when the inner one is disposed, and the outer block then saves again.
                m_parent.NoSave = true;
            }

            /// <summary>
            /// Finalizes an instance of the <see cref="SingleSaveOperation" /> class.
            /// </summary>
            ~SingleSaveOperation()
            {
                // Only the finalizer path gets here. It neither clears NoSave nor saves, so an
                // undisposed operation leaves saving suspended on the parent.
                Dispose(false);
            }

            /// <summary>
            /// Disposes this instance via finalization of the destructor.
            /// </summary>
            public void Dispose()
            {
                Dispose(true);
            }

            /// <summary>
            /// Disposes the specified diposing.
            /// </summary>
            /// <param name="diposing">The diposing.</param>
            private void Dispose(bool diposing)
            {
                // m_parent is set to null after the first dispose, so a second Dispose call does
                // not save again.
                if (diposing)
                {
                    // Restore old save property (enable again saving)
                    if (m_parent != null)
                    {
                        // NoSave must be cleared before calling Save, otherwise Save returns
                        // without doing anything.
                        m_parent.NoSave = false;
                        m_parent.Save();
                    }

                    // Once disposed, the finalizer would have nothing to restore, so it is
                    // suppressed.
                    GC.SuppressFinalize(this);
                }

                // Clean up parent
                m_parent = null;
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the
        /// <see cref="FogResultNamesList"/> is reclaimed by garbage collection.
        /// </summary>
        /// <param name="disposing">if set to <c>true</c> [disposing].</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The base class holds nothing to release. Subclasses override this to free their
                // own resources.
                GC.SuppressFinalize(this);
            }
        }

        #endregion
    }
}
