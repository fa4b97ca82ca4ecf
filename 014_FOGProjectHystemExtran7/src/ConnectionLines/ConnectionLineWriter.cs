/*
 * Writes connection-line features for one source-to-target connection type into the
 * connection-line feature class of the source element's structure. WriteAllSourceConnections walks
 * the source items and skips those that cannot be connected. For each remaining target id it finds
 * the matching target item, works out whether the connection is faulty from the two sewer types,
 * fills one shared feature buffer and inserts it through a single insert cursor. The buffer and
 * the source component are reused for every row, so each is overwritten before use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.Catchment.Connection.Line;
using FOG.Project.HystemExtran7.Catchment;

namespace FOG.Project.HystemExtran7.ConnectionLines
{
    /// <summary>
    /// Writes connection line to HYSTEM-EXTRAN model.
    /// </summary>
    internal class ConnectionLineWriter
    {
        /// <summary>
        /// Instantiates new <see cref="ConnectionLineWriter"/> object.
        /// </summary>
        /// <param name="connectionType">Connection type this writer will write connection lines
        /// for.</param>
        public ConnectionLineWriter(FogConnectionLineType connectionType)
        {
            ConnectionType = connectionType;

            // Structure and the connection-line element both come from the source element, so
            // lines are written into the connection-line class of the structure that owns the
            // source element.
            Structure = ConnectionType.SourceElement.Structure;
            ConnectionLineElement = Structure["ConnectionLine"];
        }

        private FogConnectionLineType ConnectionType { get; set; }

        private IFogStructure Structure { get; set; }

        private IFogElement ConnectionLineElement { get; set; }

        /// <summary>
        /// Writes all source connection lines from <paramref name="sourceItems"/> to model
        /// depending on the connection type of this writer.
        /// </summary>
        /// <param name="sourceItems">Items to write.</param>
        /// <param name="targetItems">Items the sources may be connected to.</param>
        /// <param name="progressBar">Progress bar to report progress to.</param>
        public void WriteAllSourceConnections(IList<ConnectionSource> sourceItems,
            IList<ConnectionComponent> targetItems, IFogProgressBar progressBar = null)
        {
            // A missing progress bar is replaced by a no-op one, so the Step calls below need no
            // null checks.
            progressBar = progressBar ?? new DummyProgressBar();

            // One buffer serves every inserted row: InitializeConnectionBuffer overwrites all of
            // its written fields before each insert, and it is released once the cursor block
            // ends.
            var connectionFeatureBuffer = GdbUtils.CreateFeatureBuffer(ConnectionLineElement.ESRIFeatureClass);
            // The total is the source count, so the bar advances once per source, including
            // sources that produce no lines.
            progressBar.Initialize(null, sourceItems.Count);
            // Targets are keyed by id. A target id missing from the lookup yields no row, and when
            // several targets share an id only the first one is used.
            var targetLookup = targetItems.ToLookup(item => item.Id);
            // This single component is refilled by FillSourceComponent for each connectable source
            // before that source's targets are handled.
            var sourceComponent = new ConnectionComponent();
            using (var connectionCursor = FOGCursor.MakeInsertCursor(ConnectionLineElement.ESRIFeatureClass, true))
            {
                foreach (var sourceItem in sourceItems)
                {
                    progressBar.Step();
                    // Sources that cannot be connected add no lines but have already been counted
                    // by the progress step above.
                    if (sourceItem.CanBeConnected)
                    {
                        sourceItem.FillSourceComponent(sourceComponent);
                        foreach (var targetId in sourceItem.TargetIds)
                        {
                            if (targetLookup.Contains(targetId))
                            {
                                var targetComponent = targetLookup[targetId].First();
                                // When the source has no sewer type recorded for this target,
                                // sewerType keeps its type's default value and is still written to
                                // the ConnectionType field.
                                sourceItem.SewerTypeByTargetId.TryGetValue(targetId, out var sewerType);
                                var targetSewerType = targetComponent.SewerType;
                                var isFaultyConnection = IsFaultyConnection(sewerType, targetSewerType);
                                InitializeConnectionBuffer(connectionFeatureBuffer, sourceComponent, targetComponent,
                                    sewerType, isFaultyConnection
                                );
                                try
                                {
                                    connectionCursor.InsertFeature(connectionFeatureBuffer);
                                }
                                catch (Exception exception)
                                {
                                    // Any insert failure aborts the whole write. It is rethrown as
                                    // ConnectionWriterException carrying the connection-line table
                                    // name and the original message.
                                    throw new ConnectionWriterException(
                                        string.Format(FOG.Common.Properties.Resources.FAILED_TO_INSERT_ROW_TO_TABLE,
                                            ConnectionLineElement.DBName, exception.Message), exception);
                                }
                            }
                        }
                    }
                }
            }

            CommonUtils.ReleaseComObject(connectionFeatureBuffer);
        }

        /// <summary>
        /// Flags a mismatch only when both sides have a known sewer type and the target is not
        /// Combined. A null or Unknown on either side gives false, a Combined target gives false,
        /// equal types give false, and any other pair of differing types gives true.
        /// </summary>
        private bool IsFaultyConnection(HeSewerType? sourceSewerType, HeSewerType? targetSewerType)
        {
            if (sourceSewerType == null || targetSewerType == null ||
                sourceSewerType == HeSewerType.Unknown ||
                targetSewerType == HeSewerType.Unknown) return false;
            if (targetSewerType == HeSewerType.Combined) return false;
            return sourceSewerType != targetSewerType;
        }

        private void InitializeConnectionBuffer(IFeatureBuffer featureBuffer, ConnectionComponent from,
            ConnectionComponent to, HeSewerType? sewerType,
            bool isFaultyConnection)
        {
            // The catchment engine receives the target shape first and the source shape second.
            // Structure.Catchment must be an He7CatchmentEngine or the cast throws.
            featureBuffer.Shape = ((He7CatchmentEngine) Structure.Catchment).CreateConnectionGeometry(to.Shape, from.Shape);
            // The layer names come from the connection type, not from the components. These are
            // the LayerFrom/LayerTo and NameObjectFrom/NameObjectTo fields that
            // ConnectionLineDeleter filters on when removing lines.
            ConnectionLineElement.SetRowValue(featureBuffer, "LayerFrom", ConnectionType.SourceElement.DBName);
            ConnectionLineElement.SetRowValue(featureBuffer, "LayerTo", ConnectionType.TargetElement.DBName);
            ConnectionLineElement.SetRowValue(featureBuffer, "NameObjectFrom", from.Id);
            ConnectionLineElement.SetRowValue(featureBuffer, "NameObjectTo", to.Id);
            ConnectionLineElement.SetRowValue(featureBuffer, "ConnectionType", sewerType);
            ConnectionLineElement.SetRowValue(featureBuffer, "FaultyConnection", isFaultyConnection);
        }
    }
}
