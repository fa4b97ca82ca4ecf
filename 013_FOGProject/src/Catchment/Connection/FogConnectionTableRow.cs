/*
 * Holds one link from a runoff source to a connection point, plus the flags the collection uses to
 * decide what gets written: Assigned, Created and Changed. Assigned is a computed snapshot that
 * only CheckAssignment refreshes; the property setters do not.
 */
using System;
using System.Diagnostics;
using FOG.Interfaces;

namespace FOG.Project.Catchment.Connection {
    [DebuggerDisplay("OID = {OID} | RunoffSource = {RunoffSource?.ToString() ?? string.Empty} | ConnectionPointID = {ConnectionPointID ?? string.Empty} | Locked = {Locked}")]
    public abstract class FogConnectionTableRow: IFogConnectionTableRow {
        public int OID { get; set; }
        public string SourceItemID { get { return RunoffSource?.ID; } }
        public string SourceDatasetName { get { return RunoffSource?.DatasetName; } }
        public IFogRunoffSourceName RunoffSource { get; set; }

        public string ConnectionPointID { get { return ConnectionPoint?.ID; } }
        public IFogConnectionPointName ConnectionPoint { get; set; }
        public bool Locked { get; set; }
        public bool Assigned { get; set; }
        public bool Created { get; set; }
        /// <summary>
        /// Set only through SetChanged, and never cleared by this class.
        /// </summary>
        public bool Changed { get; private set; }

        protected FogConnectionTableRow(int oid, IFogConnectionPointName connectionPointName, IFogRunoffSourceName runoffSource, bool locked, bool created) {
            OID = oid;
            RunoffSource = runoffSource;
            ConnectionPoint = connectionPointName;
            Locked = locked;
            Created = created;

            CheckAssignment();
        }

        /// <summary>
        /// A copy counts as existing rather than newly created, so it is written as an update, not
        /// an insert. Changed starts false.
        /// </summary>
        protected FogConnectionTableRow(IFogConnectionTableRow prototype) {
            if (prototype == null)
                throw new ArgumentNullException(nameof(prototype));
            OID = prototype.OID;
            ConnectionPoint = prototype.ConnectionPoint;
            RunoffSource = prototype.RunoffSource;
            Locked = prototype.Locked;
            Created = false;
            CheckAssignment();
        }

        public void SetChanged() {
            Changed = true;
        }

        /// <summary>
        /// True only when the point ID, the source dataset name and the source ID are all
        /// non-empty. Setting RunoffSource or ConnectionPoint afterwards leaves Assigned stale
        /// until this is called again.
        /// </summary>
        public void CheckAssignment() {
            Assigned = !string.IsNullOrEmpty(ConnectionPointID) &&
                       !string.IsNullOrEmpty(SourceDatasetName) &&
                       !string.IsNullOrEmpty(SourceItemID);
        }


    }
}
