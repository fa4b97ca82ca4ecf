/*
 * Base for special items whose data is a table of points. Subclasses supply the table, the point
 * factory and the rules for applying changes, and this class builds chart point sequences from the
 * table rows. Changes to the table reach the item through OnTableModified, which subclasses can
 * attach to a table's Modified event. Changes outside the table are announced separately through
 * NonTabularPropertiesChanged.
 */
using System;
using System.Collections.Generic;

using FOG.Interfaces;

namespace FOG.Project.SpecificObjects.TabularData {
    public abstract class FogAbstractTableBasedSpecialItem : IFogTableBasedSpecialItem {
        /// <summary>
        /// Number of decimal places kept by ConvertToValidValue.
        /// </summary>
        protected const int VALUE_PRECISION = 6;

        protected ITableValues m_tableValues;
        protected bool m_isTableChanged;

        public abstract IEnumerable<IVisualizablePoints> VisualRepresentation { get; }

        public abstract ITableValues TableValues { get; set; }

        protected abstract ITableValues InstantiateAndConnectTableValues(IFogDoubleFormater formater);
        public abstract int OID { get; }
        public abstract string ID { get; protected set; }
        public abstract bool NeedIdReferenceUpdate { get; }

        public event EventHandler NonTabularPropertiesChanged;

        protected virtual void OnNonTabularPropertiesChanged() {
            if (NonTabularPropertiesChanged != null) {
                NonTabularPropertiesChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Matches the EventHandler signature, so it can be attached directly to a table's Modified
        /// event; it turns any table change into a SetTableModified call.
        /// </summary>
        protected void OnTableModified(object sender, EventArgs e) {
            SetTableModified();
        }

        public abstract void SetTableModified();

        protected abstract void UpdateTableAssociatedParameters();

        public abstract void ApplyTableChanges();

        public void AssignId(string name) {
            ID = name;
        }

        protected abstract IPoint2D CreatePoint(double x, double y);

        public override string ToString() { 
            return ID; 
        }

        protected bool SortItemsByFirstCoordinate { get; set; }

        /// <summary>
        /// Rounds to VALUE_PRECISION places, so 1.23456789 becomes 1.234568.
        /// </summary>
        public virtual double ConvertToValidValue(double value) {
            return Math.Round(value, VALUE_PRECISION);
        }
        
        #region IFogTableBasedSpecialObject implementation

        /// <summary>
        /// Explicit implementation that exposes the same TableValues object through the more
        /// general interface.
        /// </summary>
        IAbstractTableValues IFogTableBasedSpecialObject.TableValues {
            get { return TableValues; }
        }

        #endregion

        /// <summary>
        /// Builds a staircase. Before each point after the first, it inserts a corner at the new x
        /// and the previous y. For example, rows (0,1), (2,3), (5,4) give (0,1), (2,1), (2,3),
        /// (5,3), (5,4). Each row is cast to T, so a row of another point type throws
        /// InvalidCastException.
        /// </summary>
        protected IVisualizablePoints CreateStepLikeRepresentation<T>(Func<T, double> xGetter, Func<T, double> yGetter) where T : IFogSpecialTablePoint {
            IVisualizablePoints visualizablePoints = new FogVisualizablePoints();
            IPoint2D lastPoint = null;
            foreach (T tablePoint in TableValues) {
                IPoint2D currentPoint = CreatePoint(xGetter(tablePoint), yGetter(tablePoint));
                if (lastPoint != null) {
                    visualizablePoints.Add(CreatePoint(currentPoint.X, lastPoint.Y));
                }
                visualizablePoints.Add(currentPoint);
                lastPoint = currentPoint;
            }
            return visualizablePoints;
        }

        /// <summary>
        /// Joins the rows directly in table order, one point per row, with no corner points added.
        /// </summary>
        protected IVisualizablePoints CreateOrdinaryRepresentation<T>(Func<T, double> xGetter, Func<T, double> yGetter) where T : IFogSpecialTablePoint {
            IVisualizablePoints result = new FogVisualizablePoints();
            foreach (T tablePoint in TableValues) {
                result.Add(CreatePoint(xGetter(tablePoint), yGetter(tablePoint)));
            }
            return result;
        }
    }
}
