/*
 * Base for formats that show a special object as a table. Derived classes register their columns
 * through AddColumn and supply typed GetValue and SetValue overloads for a tabular item. The
 * explicit interface members take the general special object, cast it to IFogTableBasedSpecialItem
 * and forward to those overloads, so callers of the interface never handle the cast. IsNewValue
 * builds on the same path: it reads the current value and compares it with the proposed one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FOG.Project.HystemExtran7.SpecificObjects
{
    using global:: FOG.Interfaces;
    using global:: FOG.Common;

    /// <summary>
    /// Implements IFogSpecialObjectVisualizationFormat and IFogTableBasedSpecialObjectFormat
    /// </summary>
    public abstract class FogTableBasedSpecialItemFormat : IFogTableBasedSpecialObjectFormat
    {
        /// <summary>
        /// Columns keep the order in which they are added, and duplicates are not checked.
        /// </summary>
        protected void AddColumn(IFogSpecialObjectTableColumn column)
        {
            m_columns.Add(column);
        }

        public IEnumerable<IFogSpecialObjectTableColumn> Columns
        {
            // The sequence returned is the list itself, so it reflects columns added later.
            get { return m_columns; }
        }
        
        /// <summary>
        /// Determines if value was changed
        /// </summary>
        /// <param name="specialObject">Special object</param>
        /// <param name="index">Row index</param>
        /// <param name="column">Column</param>
        /// <param name="value">New value</param>
        bool IFogTableBasedSpecialObjectFormat.IsNewValue(IFogTableBasedSpecialObject specialObject, int index, IFogSpecialObjectTableColumn column,
                                                          object value)
        {
            // This goes through the interface GetValue so the same cast check applies. A value
            // that CommonUtils.AreObjectsEqual finds equal counts as unchanged.
            var oldValue = ((IFogTableBasedSpecialObjectFormat)this).GetValue(specialObject, index, column);
            return !CommonUtils.AreObjectsEqual(oldValue, value);
        }
        /// <summary>
        /// Gets a value from a special object
        /// </summary>
        /// <param name="specialObject">Special object</param>
        /// <param name="index">Row index</param>
        /// <param name="column">Column</param>
        object IFogTableBasedSpecialObjectFormat.GetValue(IFogTableBasedSpecialObject specialObject, int index, IFogSpecialObjectTableColumn column)
        {
            var item = AssignToNativeType(specialObject);
            return GetValue(item, index, column);
        }

        /// <summary>
        /// Sets a value to a special object
        /// </summary>
        /// <param name="specialObject">Special object</param>
        /// <param name="index">Row index</param>
        /// <param name="column">Column</param>
        /// <param name="value">New value</param>
        void IFogTableBasedSpecialObjectFormat.SetValue(IFogTableBasedSpecialObject specialObject, int index, IFogSpecialObjectTableColumn column,
                                                        object value)
        {
            var item = AssignToNativeType(specialObject);
            SetValue(item, index, column, value);
        }


        private IFogTableBasedSpecialItem AssignToNativeType(IFogTableBasedSpecialObject specialObject)
        {
            // Any object that is not an IFogTableBasedSpecialItem is refused with
            // ArgumentException before a derived GetValue or SetValue is reached.
            if (!(specialObject is IFogTableBasedSpecialItem))
                throw new ArgumentException("Parameter must implement IHe7TabularDataItem", "specialObject");
            return (IFogTableBasedSpecialItem)specialObject;
        }

        readonly List<IFogSpecialObjectTableColumn> m_columns = new List<IFogSpecialObjectTableColumn>();

        public string UnitX { get; protected set; }

        public string UnitY { get; protected set; }

        public abstract bool ContainsInterconnectedValues { get; }
        public abstract object GetValue(IFogTableBasedSpecialItem tabularItem, int index, IFogSpecialObjectTableColumn column);
        public abstract void SetValue(IFogTableBasedSpecialItem tabularItem, int index, IFogSpecialObjectTableColumn column, object value);
    }
}
