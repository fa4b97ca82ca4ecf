/*
 * Base for table-based special items that have no stored feature row. The OID is always -1, no ID
 * references need updating, and the table values are created lazily the first time they are read.
 */
using System.Diagnostics;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.SpecificObjects.TabularData;

namespace FOG.Project.HystemExtran7.SpecificObjects
{
    public abstract class He7VirtualTableBasedSpecialItem : FogAbstractTableBasedSpecialItem
    {
        public override ITableValues TableValues
        {
            get
            {
                if (m_tableValues != null)
                {
                    return m_tableValues;
                }

                // Created and connected to this item on first read, then cached until the setter
                // replaces them.
                m_tableValues = InstantiateAndConnectTableValues(this);
                return m_tableValues;
            }
            set
            {
                // Assigning a table calls ApplyTableChanges, which does nothing here unless a
                // subclass overrides it.
                m_tableValues = value;
                ApplyTableChanges();
            }
        }

        public override int OID
        {
            [DebuggerStepThrough]
            get { return -1; }
        }

        public override string ID { get; protected set; }

        public override bool NeedIdReferenceUpdate
        {
            get { return false; }
        }

        public override void SetTableModified()
        {
            // Marks the table as changed and then recomputes the parameters that depend on it.
            m_isTableChanged = true;
            UpdateTableAssociatedParameters();
        }

        public override void ApplyTableChanges()
        {
        }

        protected override IPoint2D CreatePoint(double x, double y)
        {
            return new Point2D(x, y);
        }
    }
}
