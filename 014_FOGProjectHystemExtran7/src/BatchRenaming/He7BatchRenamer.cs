using System;
using System.Collections.Generic;
using System.Linq;
using FOG.Common.ArcGisSystem;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment.Connection;
using FOG.Project.Objects.BatchRenaming;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.BatchRenaming
{
    /// <summary>
    /// Carries renamed ids over to the tables that refer to them by name: groups, notes, curves,
    /// time series, structures and report outputs.
    /// </summary>
    public class He7BatchRenamer : BatchRenamer
    {
        public He7BatchRenamer(IFogStructure structure) : base(structure)
        {
        }

        #region BatchRenamer derivative

        protected override IFogElement[] AvailableElements
        {
            get
            {
                // Outside internal mode only manholes and pipes can be batch-renamed.
                if (m_structure.Extension.FogApplication.IsInInternalMode)
                    return base.AvailableElements;
                return new IFogElement[]
                {
                    m_structure["Manhole"],
                    m_structure["Pipe"]
                };
            }
        }

        /// <summary>
        /// The keys of mapping are the old names; an empty mapping does nothing.
        /// </summary>
        protected override void OnElementItemsRenamed(IFogElement element, IDictionary<string, string> mapping, IFogProgressBar progressBar)
        {
            var manholesToProcess = mapping.Keys.ToArray();
            if (!manholesToProcess.Any()) 
                return;
            // The step count must match the number of CreateShareCoverer blocks below: 2 shared
            // steps plus 5 for manholes (7) or 4 for pipes (6). Adding or removing an update
            // requires changing this number too.
            var heStepsPerManholeIfInternal = 2;
            if (element.InternalName == "Manhole")
                heStepsPerManholeIfInternal += 5;
            else if (element.InternalName == "Pipe")
                heStepsPerManholeIfInternal += 4;

            progressBar.PrepareSimpleTaskSharing(heStepsPerManholeIfInternal);
            using (var subBar = progressBar.CreateShareCoverer())
            {
                UpdateGroupItems(element, manholesToProcess, mapping, subBar);
            }
            using (var subBar = progressBar.CreateShareCoverer())
            {
                UpdateNotes(element, manholesToProcess, mapping, subBar);
            }
            if (element.InternalName == "Manhole")
            {
                using (var subBar = progressBar.CreateShareCoverer())
                {
                    UpdateBasinTabularData(manholesToProcess, mapping, subBar);
                }
                using (var subBar = progressBar.CreateShareCoverer())
                {
                    UpdateOutletTimeSeriesData(manholesToProcess, mapping, subBar);
                }
                using (var subBar = progressBar.CreateShareCoverer())
                {
                    UpdateBauwerkKnoten(manholesToProcess, mapping, subBar);
                }
            }
            else if (element.InternalName == "Pipe")
            {
                using (var subBar = progressBar.CreateShareCoverer())
                {
                    UpdatePipeDependentTabularData(manholesToProcess, mapping, subBar);
                }
                using (var subBar = progressBar.CreateShareCoverer())
                {
                    UpdateBauwerkKanten(manholesToProcess, mapping, subBar);
                }
            }
            //NB: manholes and pipes: continuous output
            if (element.InternalName == "Manhole" || element.InternalName == "Pipe")
            {
                var isNode = element.InternalName == "Manhole";
                using (var subBar = progressBar.CreateShareCoverer())
                {
                    UpdateExtranReportCurves(manholesToProcess, mapping, subBar, isNode);
                }
                using (var subBar = progressBar.CreateShareCoverer())
                {
                    UpdateExtranReportDiagrams(manholesToProcess, mapping, subBar, isNode);
                }
            }
        }

        /// <summary>
        /// Connection geometries are rebuilt after all renames, but only when the workflow reports
        /// that it can build.
        /// </summary>
        protected override void OnRenamingCompleted(IFogProgressBar progressBar)
        {
            var connectionGeometryBuilderWorkflow = new He7ConnectionGeometryBuilderWorkflow(m_structure, Properties.Resources.CONSTRUCTING_CONNECTION_GEOMETRIES);
            if (!connectionGeometryBuilderWorkflow.CanBuild())
                return;
            connectionGeometryBuilderWorkflow.BuildForAll(progressBar);
        }

        /// <summary>
        /// Renaming of single items through context menu item in the group and note datasets
        /// </summary>
        public void UpdateGroupsAndNotesForSingleRenaming(IFogElement element, string oldName, string newName)
        {
            // The single-item helpers reuse the batch updates with a one-entry mapping and a
            // progress bar that shows nothing.
            var oldFeatureId = new[] { oldName };
            var mapping = new Dictionary<string, string>();
            mapping[oldName] = newName;
            IFogProgressBar progressBar = new DummyProgressBar();

            UpdateGroupItems(element, oldFeatureId, mapping, progressBar);
            UpdateNotes(element, oldFeatureId, mapping, progressBar);
        }

        /// <summary>
        /// Renaming of a single item in this dataset, through context menu item
        /// </summary>
        /// <param name="oldName">name value to replace.</param>
        /// <param name="newName">The new name value.</param>
        public void UpdateBauwerkKnotenForSingleRenaming(string oldName, string newName)
        {
            var oldFeatureId = new[] { oldName };
            var mapping = new Dictionary<string, string>();
            mapping[oldName] = newName;
            IFogProgressBar progressBar = new DummyProgressBar();
            UpdateBauwerkKnoten(oldFeatureId, mapping, progressBar);
        }

        /// <summary>
        /// Renaming of a single item in this dataset, through context menu item
        /// </summary>
        /// <param name="oldName">name value to replace.</param>
        /// <param name="newName">The new name value.</param>
        public void UpdateBauwerkKanteForSingleRenaming(string oldName, string newName)
        {
            var oldFeatureId = new[] { oldName };
            var mapping = new Dictionary<string, string>();
            mapping[oldName] = newName;
            IFogProgressBar progressBar = new DummyProgressBar();
            UpdateBauwerkKanten(oldFeatureId, mapping, progressBar);
        }

        /// <summary>
        /// Renaming of an item in the two continuous output datasets through context menu items
        /// </summary>
        /// <param name="isNode">True for a node, false for a link.</param>
        /// <param name="oldName">name value to replace.</param>
        /// <param name="newName">The new name value.</param>
        public void UpdateExtranReportCurvesAndDiagramsForSingleRenaming(bool isNode, string oldName, string newName)
        {
            var oldFeatureId = new[] { oldName };
            var mapping = new Dictionary<string, string>();
            mapping[oldName] = newName;
            IFogProgressBar progressBar = new DummyProgressBar();
            UpdateExtranReportCurves(oldFeatureId, mapping, progressBar, isNode);
            UpdateExtranReportDiagrams(oldFeatureId, mapping, progressBar, isNode);
        }

        #endregion

        #region Name table update helpers

        /// <summary>
        /// Updates renamed curves data.
        /// </summary>
        /// <param name="manholesToProcess">List of names to find in the dataset.</param>
        /// <param name="mapping">replace items list.</param>
        /// <param name="progressBar">The progress update object.</param>
        private void UpdateBasinTabularData(IEnumerable<string> manholesToProcess, IDictionary<string, string> mapping, IFogProgressBar progressBar)
        {
            var element = m_structure["TabularData"];
            // Only TabularData rows of Type 1 are tied to manholes.
            var baseQuery = FogQueryConstructor.FieldEquals(element, "Type", (int)TabularDataTypes.BasinSurface);
            UpdateElement(element, "CurveID", manholesToProcess, mapping, progressBar, baseQuery);
        }
        /// <summary>
        /// Updates renamed curves data.
        /// </summary>
        /// <param name="pipesToProcess">List of names to find in the dataset.</param>
        /// <param name="mapping">replace items list.</param>
        /// <param name="progressBar">The progress update object.</param>
        private void UpdatePipeDependentTabularData(IEnumerable<string> pipesToProcess, IDictionary<string, string> mapping, IFogProgressBar progressBar)
        {
            var element = m_structure["TabularData"];
            // Type values 2, 3 and 4 are the TabularData rows tied to pipes.
            var relevantTypes = new List<int>{(int)TabularDataTypes.ThrottleCurve, (int)TabularDataTypes.PumpingCurveOnOff, (int)TabularDataTypes.PumpingCurveRefLine};
            var baseQuery = FogQueryConstructor.FieldInList(element, "Type", relevantTypes);
            UpdateElement(element, "CurveID", pipesToProcess, mapping, progressBar, baseQuery);
        }

        /// <summary>
        /// Updates renamed curves data.
        /// </summary>
        /// <param name="manholesToProcess">List of names to find in the dataset.</param>
        /// <param name="mapping">replace items list.</param>
        /// <param name="progressBar">The progress update object.</param>
        private void UpdateOutletTimeSeriesData(IEnumerable<string> manholesToProcess, IDictionary<string, string> mapping, IFogProgressBar progressBar)
        {
            var element = m_structure["TimeSeriesSet"];
            // Time series of Type 1 or 2 are the ones renamed for manholes.
            var baseQuery = FogQueryConstructor.FieldEquals(element, "Type", (int)TimeSeriesTypes.OutletLevelHours);
            baseQuery = FogQueryConstructor.Or(baseQuery, FogQueryConstructor.FieldEquals(element, "Type", (int)TimeSeriesTypes.OutletLevelTimestamp));
            UpdateElement(element, "CurveID", manholesToProcess, mapping, progressBar, baseQuery);
        }

        /// <summary>
        /// Updates renamed group item data.
        /// </summary>
        /// <param name="elementToProcess">The renamed element.</param>
        /// <param name="itemsToProcess">List of names to find in the dataset.</param>
        /// <param name="mapping">replace items list.</param>
        /// <param name="progressBar">The progress update object.</param>
        private void UpdateGroupItems(IFogElement elementToProcess, IEnumerable<string> itemsToProcess, IDictionary<string, string> mapping, IFogProgressBar progressBar)
        {
            var element = m_structure["GroupFeatures"];
            var nameField = "ElementType";
            // Group rows store the element's DBName in ElementType; for manholes the basin, outlet
            // and soakaway types are included too, because they share the manhole id space.
            var baseQuery = FogQueryConstructor.FieldEquals(element, nameField, elementToProcess.DBName);
            if (elementToProcess.InternalName == "Manhole")
            {
                var basin = m_structure["Basin"];
                var outlet = m_structure["Outlet"];
                var soakaway = m_structure["Soakaway"];
                baseQuery = FogQueryConstructor.Or(baseQuery, FogQueryConstructor.FieldEquals(element, nameField, basin.DBName));
                baseQuery = FogQueryConstructor.Or(baseQuery, FogQueryConstructor.FieldEquals(element, nameField, soakaway.DBName));
                baseQuery = FogQueryConstructor.Or(baseQuery, FogQueryConstructor.FieldEquals(element, nameField, outlet.DBName));
            }
            if (elementToProcess.InternalName == "Pipe")
            {
                // For pipes the link structure types are included as well, because their ids are
                // renamed together with pipes.
                var structureElements = new List<string>
                                        {
                                            m_structure["Weir"].DBName,
                                            m_structure["Pump"].DBName,
                                            m_structure["Orifice"].DBName,
                                            m_structure["Throttle"].DBName,
                                            m_structure["Valve"].DBName,
                                            m_structure["QController"].DBName,
                                            m_structure["HController"].DBName
                                        };
                var structureQuery = FogQueryConstructor.IdFieldInList(element, nameField, structureElements);
                baseQuery = FogQueryConstructor.Or(baseQuery, structureQuery);
            }
            UpdateElement(element, "ElementId", itemsToProcess, mapping, progressBar, baseQuery);
        }

        /// <summary>
        ///Updates renamed note data.
        /// </summary>
        /// <param name="elementToProcess">The renamed element.</param>
        /// <param name="itemsToProcess">List of names to find in the dataset.</param>
        /// <param name="mapping">replace items list.</param>
        /// <param name="progressBar">The progress update object.</param>
        private void UpdateNotes(IFogElement elementToProcess, IEnumerable<string> itemsToProcess, IDictionary<string, string> mapping, IFogProgressBar progressBar)
        {
            // Returns early on an empty mapping, which the single-item path does not check.
            if(!mapping.Any())
                return;
            var element = m_structure["Info"];
            // Unlike group items, notes match on InternalName, not DBName.
            var baseQuery = FogQueryConstructor.FieldEquals(element, "ElementType", elementToProcess.InternalName);
            UpdateElement(element, "ElementID", itemsToProcess, mapping, progressBar, baseQuery);
        }

        /// <summary>
        /// Updates renamed report curve refs in a curve of type node or link.
        /// </summary>
        /// <param name="itemsToProcess">List of names to find in the dataset.</param>
        /// <param name="mapping">replace items list.</param>
        /// <param name="progressBar">The progress update object.</param>
        private void UpdateExtranReportCurves(IEnumerable<string> itemsToProcess, IDictionary<string, string> mapping, IFogProgressBar progressBar, bool isNode)
        {
            var element = m_structure["ReportCurves"];
            // Links are selected by negating the IsNode condition.
            var baseQuery = FogQueryConstructor.FieldIsTrue(element, "IsNode");
            if (!isNode)
                baseQuery = FogQueryConstructor.Not(baseQuery);
            // The curves table keys on ContinOutputHE6ID while the diagrams table keys on
            // ContinOutputHE7ID.
            UpdateElement(element, "ContinOutputHE6ID", itemsToProcess, mapping, progressBar, baseQuery);
        }

        /// <summary>
        /// Updates renamed report curve refs in a diagram of type node or link.
        /// </summary>
        /// <param name="itemsToProcess">List of names to find in the dataset.</param>
        /// <param name="mapping">replace items list.</param>
        /// <param name="progressBar">The progress update object.</param>
        private void UpdateExtranReportDiagrams(IEnumerable<string> itemsToProcess, IDictionary<string, string> mapping, IFogProgressBar progressBar, bool isNode)
        {
            var element = m_structure["ReportDiagrams"];
            var baseQuery = FogQueryConstructor.FieldIsTrue(element, "IsNode");
            if (!isNode)
                baseQuery = FogQueryConstructor.Not(baseQuery);
            UpdateElement(element, "ContinOutputHE7ID", itemsToProcess, mapping, progressBar, baseQuery);
        }

        private void UpdateBauwerkKnoten(IEnumerable<string> itemsToProcess, IDictionary<string, string> mapping, IFogProgressBar progressBar)
        {
            var element = m_structure["BauwerkKnoten"];
            // A null base query means every row is a candidate; only the id field value is
            // compared.
            UpdateElement(element, "KnotenId", itemsToProcess, mapping, progressBar, null);
        }

        private void UpdateBauwerkKanten(IEnumerable<string> itemsToProcess, IDictionary<string, string> mapping, IFogProgressBar progressBar)
        {
            var element = m_structure["BauwerkKante"];
            UpdateElement(element, "KanteId", itemsToProcess, mapping, progressBar, null);
        }

        #endregion
    }
}
