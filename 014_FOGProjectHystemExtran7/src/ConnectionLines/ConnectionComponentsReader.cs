/*
 * Reads the targets and sources of one connection line type from geodatabase tables and turns each
 * feature into a ConnectionComponent or ConnectionSource, with an anchor point built by one shared
 * geometry constructor. The public methods each build a where clause, from an id list, foreign-key
 * matches, every row or the layer selection, and pass it to a private ReadTargets or ReadSources.
 * Those walk a cursor, step a progress bar and drop features that have no id or an empty shape.
 * Sources link to targets through the foreign-key fields of He7ConnectionLineType, except for
 * HeStructureConnectionLineType, whose links come from the BauwerkVorgaengerNachfolger table.
 * ConnectivityIndicator starts as allow-all and can be replaced before reading; it decides whether
 * a source gets a shape.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Evdania.Extran.Data.DataObjectsEnums;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.Catchment.Connection.Line;
using FOG.Project.HystemExtran7.Catchment;
using FOG.Project.HystemExtran7.ConnectionLines;
using FOG.Project.HystemExtran7.Structure;
using FOG.Project.Structure;

namespace FOG.Project.HystemExtran7.ConnectionLines
{
    internal class ConnectionComponentsReader
    {
        public ConnectionComponentsReader(FogConnectionLineType connectionType)
        {
            ConnectionType = connectionType;
            // Built from the source element's structure and used for both target and source anchor
            // points.
            m_connectionGeometryConstructor = new FogConnectionLineGeometryConstructor(connectionType.SourceElement.Structure);
            ConnectivityIndicator = new AllowAllSourcesConnectivityIndicator();
        }

        public IConnectionSourceConnectivityIndicator ConnectivityIndicator { get; set; }
        private FogConnectionLineType ConnectionType { get; }
        /// <summary>
        /// For a type other than He7ConnectionLineType this yields a new empty set on each access,
        /// so no target ids are read from sources.
        /// </summary>
        private HashSet<string> SourceForeignKeys => (ConnectionType as He7ConnectionLineType)?.SourceForeignKeys ?? new HashSet<string>();
        private IFogStructure Structure => ConnectionType.SourceElement.Structure;

        public IList<ConnectionComponent> ReadTargets(string[] targetIds,
            IFogProgressBar progressBar = null)
        {
            // An empty id array returns an empty list without searching the table.
            if (targetIds.Length == 0)
                return new List<ConnectionComponent>();

            var target = ConnectionType.TargetElement;
            var filterString = target.IdFieldInList(target.Fields.IDField.InternalName, targetIds);
            // Only for Pipe targets is the "Type" field fetched as well, because ReadTarget reads
            // the sewer type from it.
            var targetFilter = GdbUtils.CreateQueryFilter(target.InternalName == "Pipe"
                    ? FogQueryConstructor.MakeFieldsList(target, addOid: true, addShape: true,
                        target.Fields.IDField.InternalName, "Type")
                    : FogQueryConstructor.MakeFieldsList(target, addOid: true, addShape: true,
                        target.Fields.IDField.InternalName),
                filterString);
            return ReadTargets(targetFilter, progressBar);
        }

        public IList<ConnectionComponent> ReadAllTargets(IFogProgressBar progressBar = null)
        {
            var filter = GdbUtils.CreateQueryFilter(string.Empty, string.Empty);
            return ReadTargets(filter, progressBar);
        }

        private IList<ConnectionComponent> ReadTargets(IQueryFilter filter, IFogProgressBar progressBar = null)
        {
            // A null progress bar is replaced by a DummyProgressBar, so the Step calls below need
            // no null check.
            progressBar = progressBar ?? new DummyProgressBar();
            var target = ConnectionType.TargetElement;

            var result = new List<ConnectionComponent>();
            // The range is the target's whole FeatureCount, not the number of rows the filter
            // matches.
            progressBar.Initialize(progressBar.Message, target.FeatureCount);
            // The lazy Select is enumerated by AddRange inside the using block, so every feature
            // is read before the cursor is disposed.
            using (var cursor = target.Search(filter))
                result.AddRange(cursor.Features.Select(feature =>
                    {
                        progressBar.Step();
                        return ReadTarget(feature);
                    })
                    .Where(target => target != null));
            return result;
        }

        private ConnectionComponent ReadTarget(IFeature targetFeature)
        {
            IFogElement target = ConnectionType.TargetElement;
            var targetId = target.GetRowValue<string>(targetFeature,
                target.Fields.IDField.InternalName);
            // Pipe takes its nullable "Type" column, StormwaterTreatment is always Storm, and
            // every other target keeps a null sewer type.
            HeSewerType? sewerType = null;
            if (target.InternalName == "Pipe")
                sewerType = target.GetNullableRowValue<HeSewerType>(targetFeature, "Type");
            else if (target.InternalName == "StormwaterTreatment")
                sewerType = HeSewerType.Storm;
            // A feature with a null id or a null or empty shape yields null, which the caller
            // filters out.
            if (targetId == null || targetFeature.Shape.IsNullOrEmpty())
                return null;

            return new ConnectionComponent(targetId)
            {
                Shape = m_connectionGeometryConstructor.CreateConnectionLineAnchorPoint(targetFeature.Shape),
                SewerType = sewerType
            };
        }

        public IList<ConnectionSource> ReadSourcesForTargets(params string[] targetIds)
        {
            if (targetIds.Length == 0)
                return new List<ConnectionSource>();

            // Structure connection types find their sources through the predecessor/successor
            // table, not through foreign keys.
            if (ConnectionType is HeStructureConnectionLineType)
                return ReadSourcesForBauwerkTargets(targetIds);

            var source = ConnectionType.SourceElement;
            // One IN clause per foreign-key field, joined by OR. For keys {A, B} and ids t1, t2
            // this gives A in (t1, t2) OR B in (t1, t2). The null seed lets the first clause stand
            // alone, and an empty key set leaves the result null.
            var sourceFilter = SourceForeignKeys.Select(targetReferenceInSource =>
                    source.IdFieldInList(targetReferenceInSource, targetIds))
                .Aggregate((string) null, (current, subquery) =>
                    current == null ? subquery : FogQueryConstructor.Or(current, subquery));
            // For Pipe targets, site-area sources and Catchment sources are limited to rows whose
            // StormwaterTreatmentID is null or empty.
            if (ConnectionType.TargetElement.InternalName == "Pipe")
            {
                var mgr = (He7CatchmentModel) source.Structure.Catchment.CatchmentModel;
                // The cast throws InvalidCastException if the catchment model is not an
                // He7CatchmentModel.
                bool isSiteArea = mgr.IsSiteArea(ConnectionType.SourceElement); 
                string categoryFilter = null;
                if (isSiteArea)
                {
                    categoryFilter = source.FieldIsNullOrEmpty("StormwaterTreatmentID");
                }
                else if (source.InternalName == "Catchment")
                {
                    categoryFilter = source.FieldIsNullOrEmpty("StormwaterTreatmentID");
                }
                if (categoryFilter != null)
                    sourceFilter = FogQueryConstructor.And(sourceFilter, categoryFilter);
            } 
            
            var filter = GdbUtils.CreateQueryFilter(string.Empty, sourceFilter);
            return ReadSources(filter, new DummyProgressBar());
        }

        private IList<ConnectionSource> ReadSourcesForBauwerkTargets(string[] targetIds)
        {
            var sourceFilter = GetQueryForBauwerkSourcesConnectedToTargets(targetIds);
            var filter = GdbUtils.CreateQueryFilter(string.Empty, sourceFilter);
            return ReadSources(filter, new DummyProgressBar());
        }

        private string GetQueryForBauwerkSourcesConnectedToTargets(string[] targetIds)
        {
            // The structure is cast to IFogDbContext so the table can be looked up by name; the
            // cast throws if the structure is not one.
            var prevNextTable = ((IFogDbContext<IFogElement>) Structure)["BauwerkVorgaengerNachfolger"];
            // Rows whose BauwerkId is one of the targets carry the connected source in
            // VorgaengerNachfolgerId.
            var targetsInFilter = prevNextTable.IdFieldInList("BauwerkId", targetIds);
            var targetsFilter = GdbUtils.CreateQueryFilter(string.Empty, targetsInFilter);
            var targetSources = new HashSet<string>();
            using (var cursor = FOGCursor.MakeSearchCursor(prevNextTable, targetsFilter, true))
                foreach (var row in cursor.Rows)
                {
                    var targetSource = prevNextTable.GetRowValue<string>(row,
                        "VorgaengerNachfolgerId");
                    // Empty ids are skipped, and the HashSet collapses a source that is linked to
                    // several targets.
                    if (string.IsNullOrEmpty(targetSource))
                        continue;
                    targetSources.Add(targetSource);
                }
            var bauwerk = ((IFogDbContext<IFogElement>) Structure)["Bauwerk"];
            // With no sources found, the clause from False() stands in for an empty IN list.
            // Sources are matched on the Bauwerk "Name" field.
            string sourcesInFilter = targetSources.Any()
                ? bauwerk.IdFieldInList("Name", targetSources)
                : bauwerk.False();
            return sourcesInFilter;
        }

        public IList<ConnectionSource> ReadSources(params string[] sourceIds)
        {
            if (sourceIds.Length == 0)
                return new List<ConnectionSource>();

            IFogElement source = ConnectionType.SourceElement;
            string sourceFilter = source.IdFieldInList(source.Fields.IDField.InternalName, sourceIds);
            var filter = GdbUtils.CreateQueryFilter(string.Empty, sourceFilter);
            return ReadSources(filter, new DummyProgressBar());
        }

        public IList<ConnectionSource> ReadAllSources(IFogProgressBar progressBar)
        {
            var filter = GdbUtils.CreateQueryFilter(string.Empty, string.Empty);
            return ReadSources(filter, progressBar);
        }

        private IList<ConnectionSource> ReadSources(IQueryFilter filter, IFogProgressBar progressBar)
        {
            IFogElement source = ConnectionType.SourceElement;

            // For a DummyProgressBar the RowCount query is skipped. Otherwise the range is the
            // count of rows the filter matches.
            bool progress = !(progressBar is DummyProgressBar);
            if (progress)
                progressBar.Initialize(progressBar.Message, source.ESRITable.RowCount(filter));

            var result = new List<ConnectionSource>();
            using (var cursor = source.Search(filter))
                result.AddRange(cursor.Features.Select(feature =>
                    {
                        if (progress)
                            progressBar.Step();
                        return ReadSource(feature);
                    })
                    .Where(source => source != null));
            return result;
        }

        public IList<ConnectionSource> ReadSelectedSources(IFogProgressBar progressBar)
        {
            var filter = GdbUtils.CreateQueryFilter(string.Empty, string.Empty);
            var source = ConnectionType.SourceElement;
            // progressBar must not be null here; its range is the layer's selected feature count.
            progressBar.Initialize(progressBar.Message, source.SelectedFeatureCount);

            var result = new List<ConnectionSource>();
            // Reading from the feature layer with CursorOptions.Selected limits the rows to the
            // current selection; the filter itself adds no condition.
            using (var cursor = FOGCursor.MakeSearchCursor(source.ESRIFeatureLayer, filter, true,
                CursorOptions.Selected))
                result.AddRange(cursor.Features.Select(feature =>
                    {
                        progressBar.Step();
                        return ReadSource(feature);
                    })
                    .Where(source => source != null));
            return result;
        }


        private ConnectionSource ReadSource(IFeature feature)
        {
            if (feature == null)
                throw new ArgumentNullException(nameof(feature));

            IFogElement source = ConnectionType.SourceElement;
            string sourceId = source.GetRowValue<string>(feature, source.Fields.IDField.InternalName);
            if (sourceId == null || feature.Shape.IsNullOrEmpty())
                return null;

            // The id and shape check runs first, so structure sources also need both.
            if (ConnectionType is HeStructureConnectionLineType)
                return ReadBauwerkSource(feature);

            var result = new ConnectionSource
            {
                SourceId = sourceId,
                CanBeConnected = ConnectivityIndicator.CanBeConnected(feature),
            };
            result.SourceShape = result.CanBeConnected ? m_connectionGeometryConstructor.CreateConnectionLineAnchorPoint(feature.Shape) : null;
            // Null ids and repeats are skipped, so two keys naming the same target give one entry.
            // Each target gets the same sewer type, because it depends only on the source layer
            // and feature.
            foreach (var targetReferenceInSource in SourceForeignKeys)
            {
                var targetId = source.GetRowValue<string>(feature, targetReferenceInSource);
                if (targetId == null || result.TargetIds.Contains(targetId))
                    continue;

                result.TargetIds.Add(targetId);
                result.SewerTypeByTargetId[targetId] = GetHeSewerType(feature);
            }
            return result;
        }

        private ConnectionSource ReadBauwerkSource(IFeature feature)
        {
            IFogElement source = ConnectionType.SourceElement;
            string sourceId = source.GetRowValue<string>(feature, source.Fields.IDField.InternalName);
            var result = new ConnectionSource
            {
                SourceId = sourceId,
                CanBeConnected = true,
                SourceShape = m_connectionGeometryConstructor.CreateConnectionLineAnchorPoint(feature.Shape),
            };

            foreach (var target in GetBauwerkTargets(sourceId))
                result.TargetIds.Add(target);            
            return result;
        }

        private HashSet<string> GetBauwerkTargets(string sourceId)
        {
            var prevNextTable = ((IFogDbContext<IFogElement>) Structure)["BauwerkVorgaengerNachfolger"];
            // This is the inverse of GetQueryForBauwerkSourcesConnectedToTargets: rows for this
            // source give its targets in BauwerkId.
            var sourceFilter =
                prevNextTable.FieldEquals("VorgaengerNachfolgerId", sourceId);
            var filter = GdbUtils.CreateQueryFilter(string.Empty, sourceFilter);
            var targetIds = new HashSet<string>();
            using (var cursor = FOGCursor.MakeSearchCursor(prevNextTable, filter, true))
                foreach (var row in cursor.Rows)
                {
                    var targetId = prevNextTable.GetRowValue<string>(row,
                        "BauwerkId");
                    if (string.IsNullOrEmpty(targetId))
                        continue;
                    targetIds.Add(targetId);
                }
            return targetIds;
        }

        private HeSewerType? GetHeSewerType(IFeature sourceFeature)
        {
            var sourceLayerInternalName = ConnectionType.SourceElement.InternalName;
            // The listed area layers map to Storm and SanitaryCatchment to Sanitary. PointSource
            // depends on the feature's SewageType, and any other layer gives null.
            switch (sourceLayerInternalName)
            {
                case "ExternalAreas":
                case "Building":
                case "Green":
                case "Water":
                case "Road":
                case "VirtualArea":
                case "StormwaterTreatment":
                case "Catchment":
                    return HeSewerType.Storm;
                case "SanitaryCatchment":
                    return HeSewerType.Sanitary;
                case "PointSource":
                    var sewageType = ConnectionType.SourceElement.GetNullableRowValue<He7PointSourceSewageType>(sourceFeature, "SewageType");
                    // A null SewageType becomes the enum's default value, which gives Storm only
                    // if that value is FreshWater.
                    return sewageType.GetValueOrDefault() == He7PointSourceSewageType.FreshWater ? HeSewerType.Storm : HeSewerType.Sanitary;
                default:
                    return null;
            }
        }
        /// <summary>
        /// Created once in the constructor and shared by every read.
        /// </summary>
        private readonly FogConnectionLineGeometryConstructor m_connectionGeometryConstructor;

    }
}
