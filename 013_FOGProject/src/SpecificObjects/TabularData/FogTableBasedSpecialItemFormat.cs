/*
 * Describes how a tabular special item is shown and edited as a grid: its columns, its axis units,
 * and how cells are read, written and compared. The interface members accept any table-based
 * object, check that it is a tabular item, and then pass it to the abstract GetValue and SetValue
 * that subclasses implement. Pasted text rows are split into fields and handed to parse rules,
 * which subclasses create and which are built once on first use.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.SpecificObjects.TabularData {
    public abstract class FogTableBasedSpecialItemFormat : IFogTabularDataTableLayout, IFogSpecialObjectVisualizationFormat {
        private IParseRulesForExternalPaste m_parseRulesForExternalPaste;

        public abstract object GetValue(IFogTableBasedSpecialItem tabularItem, int index, IFogSpecialObjectTableColumn column);
        public abstract void SetValue(IFogTableBasedSpecialItem tabularItem, int index, IFogSpecialObjectTableColumn column, object value);

        public abstract bool ContainsInterconnectedValues { get; }

        #region IFogSpecialObjectTableLayout implementation

        /// <summary>
        /// Reads the cell through the same interface path, so the current value is fetched from the
        /// item itself. The method returns true when CommonUtils.AreObjectsEqual reports a
        /// difference.
        /// </summary>
        bool IFogSpecialObjectTableLayout.IsNewValue(IFogTableBasedSpecialObject specialObject, int index, IFogSpecialObjectTableColumn column, object value) {
            return !CommonUtils.AreObjectsEqual(((IFogSpecialObjectTableLayout)this).GetValue(specialObject, index, column), value);
        }

        object IFogSpecialObjectTableLayout.GetValue(IFogTableBasedSpecialObject specialObject, int index, IFogSpecialObjectTableColumn column) {
            IFogTableBasedSpecialItem tabularItem = AssignToNativeType(specialObject);
            return GetValue(tabularItem, index, column);
        }

        void IFogSpecialObjectTableLayout.SetValue(IFogTableBasedSpecialObject specialObject, int index, IFogSpecialObjectTableColumn column, object value) {
            IFogTableBasedSpecialItem tabularItem = AssignToNativeType(specialObject);
            SetValue(tabularItem, index, column, value);            
        }
                
        /// <summary>
        /// Fields are separated by tabs or spaces, and runs of separators collapse, so "1.5\t\t2 3"
        /// yields "1.5", "2" and "3". A blank row returns false without consulting the parse rules,
        /// and a null string throws NullReferenceException.
        /// </summary>
        bool IFogSpecialObjectTableLayout.TryUpdateRowWithParsedValues(IFogTableBasedSpecialObject specialObject, IFogSpecialTablePoint point, string rowAsString)
        {
            IFogTableBasedSpecialItem tabularItem = AssignToNativeType(specialObject);
            string[] values = rowAsString.Split(new[] { '\t', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (values.Length == 0) {
                return false;
            }
            return ParseRulesForExternalPaste.TryUpdateRowWithParsedValues(tabularItem, point, values);
        }
        #endregion

        /// <summary>
        /// Created on first access and then reused for every later paste.
        /// </summary>
        private IParseRulesForExternalPaste ParseRulesForExternalPaste {
            get {
                if (m_parseRulesForExternalPaste == null) {
                    m_parseRulesForExternalPaste = CreateParseRulesForExternalPaste();
                }
                return m_parseRulesForExternalPaste;
            }
        }
        protected abstract IParseRulesForExternalPaste CreateParseRulesForExternalPaste();

        protected void AddColumn(IFogSpecialObjectTableColumn column) {
            m_columns.Add(column);
        }

        public IEnumerable<IFogSpecialObjectTableColumn> Columns {
            get { return m_columns; }
        }

        public string UnitX {
            get; 
            protected set;
        }

        public string UnitY {
            get; 
            protected set;
        }
        
        /// <summary>
        /// With 2 decimals this returns "F2" when the UI culture's decimal separator is a comma,
        /// and "N2" otherwise. "N" adds group separators and "F" does not.
        /// </summary>
        protected string CreateDoubleFormat(int numberOfDecimalPlaces) {
            char numberSymbol = CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator == "," ? 'F' : 'N';
            return string.Format("{0}{1}", numberSymbol, numberOfDecimalPlaces);
        }

        /// <summary>
        /// Throws ArgumentException for objects that do not implement IFogTableBasedSpecialItem.
        /// </summary>
        private IFogTableBasedSpecialItem AssignToNativeType(IFogTableBasedSpecialObject specialObject) {
            if (!(specialObject is IFogTableBasedSpecialItem)) {
                throw new ArgumentException("Parameter must implement IHe7TabularDataItem", "specialObject");
            }
            return (IFogTableBasedSpecialItem)specialObject;
        }

        private readonly List<IFogSpecialObjectTableColumn> m_columns = new List<IFogSpecialObjectTableColumn>();
    }
}
