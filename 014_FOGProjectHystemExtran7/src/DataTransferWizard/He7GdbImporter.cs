/*
 * Imports external geodatabase rows into the structure and adds per-element hooks that fill in or
 * check values the generic importer leaves alone. Import first loads the default runoff parameters
 * and prepares the area-based assignment model. It then runs the base import, whose row hooks
 * register area and pipe changes with that model. Finally it imports the model from the cache and
 * rebuilds connection lines for changed pipes and manholes. Controller rows mark their pipe's
 * cache entry, weir rows may get an opening height from old-style fields, and point sources, rain
 * gauges and virtual areas get geometry built when the source row lacks a usable shape.
 */
using System;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

using FOG.Common;
using FOG.Interfaces;
using FOG.Project.DataTransfer;
using FOG.Project.DataTransfer.PrefixManagement;
using FOG.Project.HystemExtran7.Catchment;
using FOG.Project.HystemExtran7.ConnectionLines;
using FOG.Project.HystemExtran7.DataTransferWizard.AssignmentModel;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.DefaultRunoffParameters;

namespace FOG.Project.HystemExtran7.DataTransferWizard
{
    internal class He7GdbImporter : HeGdbImporter
    {
        /// <summary>
        /// Default runoff parameter sets, loaded once at the start of Import and read when a storm
        /// site area arrives without a parameter set.
        /// </summary>
        protected readonly IFogUniqueIdRowProviderDataset<IHe7DefaultRunoffParameters> m_defaultParametersDataset;
        /// <summary>
        /// Collects area and pipe changes during the row pass and applies them to the assignment
        /// model after base.Import finishes.
        /// </summary>
        protected readonly AreaBasedAssignmentModelImporter m_assignmentModelImporter;
        /// <summary>
        /// One instance is reused for every weir row, and its TableImportInfo is reassigned before
        /// each call.
        /// </summary>
        private readonly He7OldVersionWeirImporter m_oldVersionWeirImporter = new He7OldVersionWeirImporter();

        public He7GdbImporter(IFogStructure structure, IAssociationsFactory associationsFactory)
            : base(structure, associationsFactory)
        {
            StructureAdapter = new He7StructureAdapterForSmartImporter();
            m_assignmentModelImporter = new AreaBasedAssignmentModelImporter(structure);
            m_defaultParametersDataset = new He7DefaultRunoffParametersDataset(structure);
        }

        protected override SmartImporterCache InstantiateCache()
        {
            return new He7SmartImporterCache();
        }

        /// <summary>
        /// Seven element types count as structures placed on a pipe rather than standalone objects,
        /// matched by exact InternalName.
        /// </summary>
        protected override bool IsPipeStructure(IFogElement fogElement)
        {
            return fogElement.InternalName == "Orifice" ||
                   fogElement.InternalName == "Pump" ||
                   fogElement.InternalName == "Weir" ||
                   fogElement.InternalName == "Throttle" ||
                   fogElement.InternalName == "Valve" ||
                   fogElement.InternalName == "QController" ||
                   fogElement.InternalName == "HController";
        }

        /// <summary>
        /// The base checks run first, and a false there rejects the row before any element-specific
        /// hook runs. At most one hook applies per element, and every element other than the four
        /// named ones passes with true.
        /// </summary>
        protected override bool CustomActions(IFogElement fogElement, IRowBuffer featureBuffer, IRow externalRow)
        {
            if (!base.CustomActions(fogElement, featureBuffer, externalRow))
            {
                return false;
            }

            if (fogElement.InternalName == "HController")
            {
                return HControllerCustomAction(fogElement, (IFeatureBuffer)featureBuffer, externalRow);
            }

            if (fogElement.InternalName == "QController")
            {
                return QControllerCustomAction(fogElement, (IFeatureBuffer)featureBuffer, externalRow);
            }

            if (fogElement.InternalName == "PointSource")
            {
                return PointSourceCustomAction(fogElement, (IFeatureBuffer)featureBuffer, externalRow);
            }

            return !(fogElement.InternalName == "VirtualArea") || VirtualAreaCustomAction(fogElement, (IFeatureBuffer)featureBuffer, externalRow);
        }

        protected override WorkspacePrefixManager CreateWorkspacePrefixManager()
        {
            return new He7WorkspacePrefixManager(m_options, Structure);
        }

        /// <summary>
        /// Order matters here. The defaults and the prepared model must exist before base.Import
        /// reaches the row hooks that read and register with them. Connection lines are updated
        /// only after ImportModel has applied the collected assignments.
        /// </summary>
        protected override void Import()
        {
            m_defaultParametersDataset.LoadData();
            m_assignmentModelImporter.PrepareModelForImport(m_transferMode, m_sourceTables);
            base.Import();

            m_assignmentModelImporter.ImportModel(Cache);
            UpdateAssignmentLinesForPipes();
            UpdateAssignmentLinesForManholes();
        }

        private void UpdateAssignmentLinesForPipes()
        {
            // Any pipe whose import status differs from the enum's default value is treated as
            // touched by this import.
            var pipesToUpdate =
                Cache.Pipes.Where(p => p.Status != default(ObjectImportStatus)).Select(p => p.ID);

            var cb = new He7ConnectionLineBuilder(Structure);
            cb.UpdateConnectionsForTargetObjects(Structure["Pipe"], pipesToUpdate.ToArray());
        }

        private void UpdateAssignmentLinesForManholes()
        {
            var manholesToUpdate =
                Cache.Manholes.Where(m => m.Added || m.Updated).Select(m => m.ID);

            var cb = new He7ConnectionLineBuilder(Structure);
            cb.UpdateConnectionsForTargetObjects(Structure["Manhole"], manholesToUpdate.ToArray());
        }

        protected override bool RunoffSourceCustomAction(IFogElement areaElement, IFeatureBuffer featureBuffer)
        {
            // Only storm site areas get a default parameter set, but every area still registers
            // its connection change.
            if (He7CatchmentEngine.IsStormSiteAreaElement(areaElement))
            {
                UpdateRunoffParameterIdByDefaultsIfRequired(areaElement, featureBuffer);
            }

            m_assignmentModelImporter.RegisterConnectionChange(areaElement, featureBuffer);

            return true;
        }

        protected override bool PipeCustomAction(IFogElement pipeElement, IFeatureBuffer featureBuffer, IRow externalRow)
        {
            if (!base.PipeCustomAction(pipeElement, featureBuffer, externalRow))
            {
                return false;
            }

            m_assignmentModelImporter.RegisterPipeChange(pipeElement, featureBuffer);

            return true;
        }

        /// <summary>
        /// Fills ParameterSetId from the defaults only when the value is empty and the field is not
        /// mapped from the source. A mapped column that yields an empty value therefore stays
        /// empty.
        /// </summary>
        private void UpdateRunoffParameterIdByDefaultsIfRequired(IFogElement areaElement, IFeatureBuffer featureBuffer)
        {
            string parameterId = areaElement.GetRowValue<string>(featureBuffer, "ParameterSetId");
            if (!string.IsNullOrEmpty(parameterId))
            {
                return;
            }

            if (IsFieldMapped(areaElement, "ParameterSetId"))
            {
                return;
            }

            parameterId = He7CatchmentEngine.GetDefaultRunoffParameters(m_defaultParametersDataset, areaElement);
            areaElement.SetRowValue(featureBuffer, "ParameterSetId", parameterId);
        }

        /// <summary>
        /// After the base validation, a weir row may get its opening height derived from old-style
        /// fields, and controller rows flag their host pipe in the cache.
        /// </summary>
        protected override bool ValidatePipeStructure(IFogElement fogElement, IFeatureBuffer featureBuffer, IRow externalRow)
        {
            if (!base.ValidatePipeStructure(fogElement, featureBuffer, externalRow))
            {
                return false;
            }

            if (fogElement.InternalName == "Weir")
            {
                IFogProjectTableImportInfo weirTableImportInfo;
                // Without import info for the weir table the row passes unchanged. This early
                // return also skips the controller flags below, which never apply to weirs.
                if (!m_sourceTables.TryGetValue(fogElement.InternalName, out weirTableImportInfo))
                {
                    return true;
                }

                m_oldVersionWeirImporter.TableImportInfo = weirTableImportInfo;
                m_oldVersionWeirImporter.ImportWier(featureBuffer, externalRow);
            }

            // Looks up the cache entry by the row's ID value; the cast expects the cache to hold
            // HeImportPipeInfo entries.
            var id = (string)GdbUtils.GetRowValue(featureBuffer, fogElement.Fields.IDField.ESRIIndex);
            var pipeInfo = (HeImportPipeInfo)Cache.TryGetPipe(id);
            if (fogElement.InternalName == "HController")
            {
                pipeInfo.HasImportedHController = true;
            }
            else if (fogElement.InternalName == "QController")
            {
                pipeInfo.HasImportedQController = true;
            }

            return true;
        }

        protected override bool RaingaugeCustomAction(IFogElement fogElement, IFeatureBuffer featureBuffer)
        {
            // A shape already present in the buffer wins; X and Y are used only when the shape is
            // null and both values are set.
            if (featureBuffer.Shape == null)
            {
                double? xCoord = fogElement.GetNullableRowValue<double>(featureBuffer, "X");
                double? yCoord = fogElement.GetNullableRowValue<double>(featureBuffer, "Y");

                if (xCoord.HasValue && yCoord.HasValue)
                {
                    // The coordinates are read in the default spatial reference and projected into
                    // the element's own reference before being stored.
                    var point = GeometryUtils.CreatePoint(xCoord.Value, yCoord.Value, m_defaultSpatialReference);
                    featureBuffer.Shape = GeometryUtils.Project<IPoint>(point, fogElement.ESRISpatialReference);
                }
            }

            return true;
        }

        /// <summary>
        /// Marks the cached pipe with the same ID as having an imported Q controller; the H
        /// controller hook below does the same for H controllers.
        /// </summary>
        private bool QControllerCustomAction(IFogElement fogElement, IFeatureBuffer featureBuffer, IRow externalRow)
        {
            var id = (string)GdbUtils.GetRowValue(featureBuffer, fogElement.Fields.IDField.ESRIIndex);
            var pipeInfo = (HeImportPipeInfo)Cache.TryGetPipe(id);
            pipeInfo.HasImportedQController = true;

            return true;
        }

        private bool HControllerCustomAction(IFogElement fogElement, IFeatureBuffer featureBuffer, IRow externalRow)
        {
            var id = (string)GdbUtils.GetRowValue(featureBuffer, fogElement.Fields.IDField.ESRIIndex);
            var pipeInfo = (HeImportPipeInfo)Cache.TryGetPipe(id);
            pipeInfo.HasImportedHController = true;

            return true;
        }

        /// <summary>
        /// Rows without a name are rejected, and feature rows keep their own geometry. For table
        /// rows, XCoord and YCoord replace the shape when both are present. Otherwise an existing
        /// shape is kept, and a row with neither is rejected with a warning.
        /// </summary>
        private bool PointSourceCustomAction(IFogElement fogElement, IFeatureBuffer featureBuffer, IRow externalRow)
        {
            string psName = fogElement.GetRowValue<string>(featureBuffer, "Name");
            if (string.IsNullOrEmpty(psName))
            {
                return false;
            }

            if (!(externalRow is IFeature))
            {
                var xCoord = GdbUtils.GetRowValue(featureBuffer, fogElement.Fields.FindESRIIndex("XCoord"));
                var yCoord = GdbUtils.GetRowValue(featureBuffer, fogElement.Fields.FindESRIIndex("YCoord"));

                if (!CommonUtils.IsNull(xCoord) && !CommonUtils.IsNull(yCoord))
                {
                    var point = GeometryUtils.CreatePoint((double)xCoord, (double)yCoord, m_defaultSpatialReference);
                    featureBuffer.Shape = GeometryUtils.Project<IPoint>(point, fogElement.ESRISpatialReference);
                    return true;
                }

                if (featureBuffer.Shape == null)
                {
                    Warnings.Add(string.Format(Resources.COULD_NOT_ADD_POINT_SOURCE_WITHOUT_COORDINATES, psName));
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Requires externalRow to be a feature. A point geometry serves as the centre directly, an
        /// area contributes its label point, and any other geometry is rejected with a warning.
        /// </summary>
        private bool VirtualAreaCustomAction(IFogElement fogElement, IFeatureBuffer featureBuffer, IRow externalRow)
        {
            string name = fogElement.GetRowValue<string>(featureBuffer, "Name");
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }

            var geometry = ((IFeature)externalRow).ShapeCopy;

            IPoint point;
            if (geometry is IPoint)
            {
                point = (IPoint)geometry;
            }
            else if (geometry is IArea)
            {
                point = new PointClass();
                ((IArea)geometry).QueryLabelPoint(point);
            }
            else
            {
                Warnings.Add(string.Format(Resources.FAILED_TO_IMPORT_VIRTUAL_AREA_WITH_GEOMETRY_NEITHER_POINT_NOR_AREA, name));
                return false;
            }

            // A missing ModelArea counts as 0, and Math.Max lifts anything below 1 to 1. So a null
            // or 0 area gives a circle of area 1, while 250 gives a circle of area 250 around the
            // point.
            double modelArea = fogElement.GetNullableRowValue<double>(featureBuffer, "ModelArea") ?? 0;

            featureBuffer.Shape = GeometryUtils.CreateCircleForArea(Math.Max(modelArea, 1), point);

            return true;
        }
    }
}
