/*
 * Removes breakline features lying within a user-chosen distance of buildings or measures, as one
 * undoable edit. The public method asks for the distance in a dialog, starts editing and runs the
 * same removal twice, first against Buildings and then against Measures, giving each a progress
 * share weighted by its feature count. Each removal buffers the other element when the distance is
 * above zero and unions it with a polygon over the breakline extent. It then deletes the union
 * pieces that came from the buffer, passes the rest with the breaklines to the toolbox clip step,
 * and renames any duplicated breakline names. Any exception aborts the edit and is rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.Structure;

namespace FOG.Project.HystemExtran7.FOG2DTools.TopologyTools
{
    public class RemoveBreaklinesCloseToBuildingsTool
    {
        /// <summary>
        /// Holds the intermediate buffer, envelope and union classes built by each removal run.
        /// </summary>
        private readonly IWorkspace m_scratchWorkspace;
        private readonly FogGeoprocessor m_fogGeoprocessor;
        private readonly IFogStructure m_structure;

        /// <summary>
        ///     Initializes a new instance of the <see cref="RemoveBreaklinesCloseToBuildingsTool" /> class.
        /// </summary>
        public RemoveBreaklinesCloseToBuildingsTool(IFogStructure structure)
        {
            m_structure = structure;
            m_fogGeoprocessor = new FogGeoprocessor();
            m_scratchWorkspace = GdbUtils.DefaultScratchWorkspace;
        }

        public void RemoveBreaklinesCloseToBuildingsAndMeasures()
        {
            double distance;
            using (RemoveBreaklinesCloseToBuildingsForm findAndFixFormForBuildings = new RemoveBreaklinesCloseToBuildingsForm(FogHelpCodes.RemoveBoundariesClosToBuildingsTool, false))
            {
                // A cancelled dialog returns here, before any edit is started, so nothing has to
                // be undone.
                findAndFixFormForBuildings.ShowDialog();
                if (findAndFixFormForBuildings.DialogResult != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }

                // The distance is read before the form is disposed at the end of the using block.
                distance = findAndFixFormForBuildings.Distance;
            }

            FogWorkspaceEditingOperation editingOperation = FogWorkspaceEditingOperation.Create(m_structure.Workspace);
            editingOperation.StartEditing();
            try
            {
                using (var userInterface = new FOG.Common.ProgressBars.ArcMapProgressDialogProgressBar(m_structure.Application.hWnd))
                {
                    // The two feature counts weight the shares, e.g. 300 buildings and 100
                    // measures give the buildings pass three quarters of the bar.
                    userInterface.PrepareWeightedTaskSharing(m_structure["Buildings"].FeatureCount, m_structure["Measures"].FeatureCount);
                    using (var childBar = userInterface.CreateShareCoverer())
                    {
                        RemoveBreaklinesCloseTo("Buildings", distance, childBar);
                    }
                    using (var childBar = userInterface.CreateShareCoverer())
                    {
                        RemoveBreaklinesCloseTo("Measures", distance, childBar);
                    }
                }
            }
            catch (Exception)
            {
                // Aborting rolls back the first pass as well if the second one fails, so the two
                // passes succeed or fail together.
                editingOperation.AbortEditing();
                throw;
            }

            // Reached only when both passes finished, and commits them as one named operation.
            editingOperation.StopEditing(Properties.Resources.REMOVE_BREAKLINES_CLOSE_TO_BUILDINGS_MEASURES_COMMAND);
        }

        private void RemoveBreaklinesCloseTo(string elementNameToKeepDistance, double distance, IFogProgressBar progressBar)
        {
            // Checked on every pass, so a negative value throws inside the edit and the caller's
            // catch aborts it.
            if (distance < 0)
            {
                throw new FogValidationException(Properties.Resources.NEGATIVE_BUFFER_DISTANCE);
            }
            IFogElement breaklineElement = m_structure["Breaklines"];
            if (breaklineElement.FeatureCount == 0)
            {
                return;
            }
            IFogElement elementToKeepDistance = m_structure[elementNameToKeepDistance];
            if (elementToKeepDistance.FeatureCount == 0)
            {
                return;
            }

            var topologyToolbox = new MyTopologyToolbox(m_structure);
            string outputName = elementToKeepDistance.ESRIFeatureClass.GetFeatureClassName() + "_buffer";
            // Clears a leftover class so the buffer step can write a class with this name.
            m_scratchWorkspace.DeleteFeatureClassInWorkspaceIfExists(outputName);

            // With zero distance the features are used as they are, with no buffer.
            bool addBuffer = distance > 0.0;

            // Three shares, taken in order by the buffer, the union and the clip step.
            progressBar.PrepareSimpleTaskSharing(3);
            progressBar.Message = Properties.Resources.REMOVE_BREAKLINES_CLOSE_TO_BUILDINGS_MEASURES_COMMAND;

            IFeatureClass bufferedElementToKeepDistance;
            using (var childBar = progressBar.CreateShareCoverer())
            {
                // When there is no buffer this is the element's own feature class, which must not
                // be deleted later.
                bufferedElementToKeepDistance = addBuffer ? m_fogGeoprocessor.BufferFeatureClass(elementToKeepDistance.ESRIFeatureClass, distance, true, m_scratchWorkspace, elementToKeepDistance.ESRIFeatureClass.GetFeatureClassName() + "_buffer", childBar) : elementToKeepDistance.ESRIFeatureClass;
            }

            const string envelopeOutputName = "envelope";
            m_scratchWorkspace.DeleteFeatureClassInWorkspaceIfExists(envelopeOutputName);
            IFeatureClass fcEnvelope = m_scratchWorkspace.CreateFeatureClass(envelopeOutputName, esriGeometryType.esriGeometryPolygon, breaklineElement.ESRISpatialReference);
            IGeometryCollection geomBoundary = new PolygonClass();
            // The extent is refreshed first so the envelope below covers all current breaklines.
            breaklineElement.ESRIFeatureClass.UpdateFeatureClassExtent();
            IGeometryCollection geomPolygonCollection = geomBoundary;
            IRing ring = GetRingFromEnvelope(((IGeoDataset)breaklineElement.ESRIFeatureClass).Extent);
            object typeMissingObj = Type.Missing;
            object typeMissingObj2 = Type.Missing;
            // The ring becomes the single part of the polygon that covers the breakline extent.
            geomPolygonCollection.AddGeometry(ring, ref typeMissingObj, ref typeMissingObj2);
            using (var fcCursor = FOGCursor.MakeInsertCursor(fcEnvelope))
            {
                IFeatureBuffer env = GdbUtils.CreateFeatureBuffer(fcEnvelope);
                env.Shape = (IPolygon)geomBoundary;
                fcCursor.InsertFeature(env);
            }

            IFeatureClass unionFeatureClass;
            using (var childBar = progressBar.CreateShareCoverer())
            {
                // The union splits the extent polygon wherever it overlaps the buffered features,
                // so each output piece is either inside or outside them.
                unionFeatureClass = new FogGeoprocessor().UnionFeatureClasses(new List<IFeatureClass>
                {
                    fcEnvelope,
                    bufferedElementToKeepDistance
                }, m_scratchWorkspace, "Boundary_union_buff_buildings", childBar);
            }

            // For a class named B this is FID_B_buffer when buffered, otherwise FID_B; union
            // output gives this field -1 on pieces not overlapping that input.
            string fidKeepDistance = (addBuffer ? "FID_" + elementToKeepDistance.ESRIFeatureClass.GetFeatureClassName() + "_buffer" : "FID_" + elementToKeepDistance.ESRIFeatureClass.GetFeatureClassName());
            // A non-negative FID marks pieces lying inside the buffer, so deleting them leaves
            // only the part of the extent away from buildings or measures.
            string queryString = fidKeepDistance + " >= 0";
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty, queryString);
            using (var cursor = FOGCursor.MakeUpdateCursor(unionFeatureClass, queryFilter))
            {
                foreach (IFeature row in cursor.Features)
                {
                    cursor.DeleteCurrent();
                }
            }

            using (var childBar = progressBar.CreateShareCoverer())
            {
                // The remaining polygon, with the buffered areas removed, is passed together with
                // the breaklines to the toolbox clip step.
                topologyToolbox.ClipElementToFeatureClass(m_structure["Breaklines"], unionFeatureClass, true, childBar);
            }
            if (addBuffer)
            {
                // Only a buffer made by this method is deleted; without one the variable points at
                // the source class.
                bufferedElementToKeepDistance.DeleteFeatureClass();
            }
            unionFeatureClass.DeleteFeatureClass();

            // Runs after the clip so the names checked are those of the breaklines as they stand
            // after clipping.
            RepairDuplicateIds(breaklineElement);
        }

        private void RemoveBreaklinesShorterThan(double minimumLength, IFogElement breaklineElement)
        {
            using (var cursor = FOGCursor.MakeUpdateCursor(breaklineElement.ESRIFeatureClass, null))
            {
                foreach (IFeature feature in cursor.Features)
                {
                    if (GeometryUtils.IsNullOrEmpty(feature.Shape))
                    {
                        cursor.DeleteCurrent();
                        continue;
                    }
                    IPolyline line = (IPolyline)feature.Shape;
                    if (line.Length < minimumLength)
                    {
                        cursor.DeleteCurrent();
                    }
                }
            }
        }

        private void RepairDuplicateIds(IFogElement breaklineElement)
        {
            // Names seen once go to the first set; names seen again also go to the second.
            var seenNames = new HashSet<string>();
            var duplicatedNames = new HashSet<string>();

            using (var cursor = FOGCursor.MakeSearchCursor(breaklineElement, null, true))
            {
                foreach (IRow row in cursor.Rows)
                {
                    var name = breaklineElement.GetRowValue<string>(row, "Name");
                    if (seenNames.Contains(name))
                    {
                        duplicatedNames.Add(name);
                    }
                    seenNames.Add(name);
                }
            }
            if (!duplicatedNames.Any())
            {
                return;
            }

            string whereClause = FogQueryConstructor.IdFieldInList(breaklineElement, "Name", duplicatedNames);
            IQueryFilter filter = GdbUtils.CreateQueryFilter(FogQueryConstructor.MakeFieldsList(breaklineElement, true, false, "Name"), whereClause);
            using (var cursor = FOGCursor.MakeUpdateCursor(breaklineElement.ESRITable, filter))
            {
                // Every row whose name is duplicated is renamed, the first occurrence included, so
                // in the example both A rows get new names.
                foreach (IRow row in cursor.Rows)
                {
                    var name = breaklineElement.GetRowValue<string>(row, "Name");
                    // Rows with an empty or null name get a fresh id; others get an id derived
                    // from their old name.
                    var newName = string.IsNullOrEmpty(name) ? breaklineElement.GetNewUniqueId() : breaklineElement.GetNewUniqueId(name);
                    breaklineElement.SetRowValue(row, "Name", newName);
                    cursor.UpdateCurrent();
                }
            }
        }

        private IRing GetRingFromEnvelope(IEnvelope envelope)
        {
            var ring = new RingClass();

            var path = (IPointCollection)ring;
            object missing = Type.Missing;
            path.AddPoint(envelope.LowerLeft, ref missing, ref missing);
            path.AddPoint(envelope.UpperLeft, ref missing, ref missing);
            path.AddPoint(envelope.UpperRight, ref missing, ref missing);
            path.AddPoint(envelope.LowerRight, ref missing, ref missing);
            // Closing adds the start point again, so the four corners give a closed rectangle.
            ring.Close();
            return ring;
        }
    }
}
