/*
 * Wraps a report-curve row and exposes three columns as properties: the owning parameter set, the
 * item name and a node flag. The item name is stored in a column named "ContinOutputHE6ID".
 */
using FOG.Interfaces;
using FOG.Project.SpecificObjects.Parameters;
using ESRI.ArcGIS.Geodatabase;
using System.Diagnostics;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.ReportCurves
{
    internal sealed class He7ReportCurve : He7ParameterBuffer, IHe7ReportCurve
    {
        #region Constructors

        public He7ReportCurve(IFogRow row)
            : base(row)
        { }

        public He7ReportCurve(IRowBuffer esriRow, IFogElement element)
            : base(esriRow, element)
        { }

        #endregion

        public string ParameterSetId
        {
            [DebuggerStepThrough]
            get { return Row.GetRowValue<string>("ParameterSet"); }
            [DebuggerStepThrough]
            set { SetRowValue("ParameterSet", value, () => ParameterSetId); }
        }

        public string ItemName
        {
            [DebuggerStepThrough]
            get { return Row.GetRowValue<string>("ContinOutputHE6ID"); }
            [DebuggerStepThrough]
            set { SetRowValue("ContinOutputHE6ID", value, () => ItemName); }
        }

        /// <summary>
        /// A null column reads as false, so callers cannot tell "unset" from "not a node".
        /// </summary>
        public bool IsNode
        {
            [DebuggerStepThrough]
            get { return Row.GetNullableRowValue<bool>("IsNode").GetValueOrDefault(); }
            [DebuggerStepThrough]
            set { SetRowValue<bool?>("IsNode", value, () => IsNode); }
        }
    }
}
