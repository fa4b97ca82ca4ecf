/*
 * Runs the runoff-concentration assistant. It first counts features flagged NoRunoff in five area
 * layers and lets the user cancel. It then exports network, area, rain gauge, runoff parameter and
 * group data into a native model and shows FrmAbflussKonzParameterAssistent on that model. On OK
 * it writes the calculated values back into the area layers, matching each FlaecheDO name to a
 * row's Name field, all inside one workspace edit operation. GetListAreaTypes supplies the same
 * five layer keys to both the counting and the write-back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Importers;
using FOG.Project.HystemExtran7.Properties;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.HE_Editor.Core;

namespace FOG.Project.HystemExtran7.Assistants
{
    internal class He7RunoffConcentrationAssistant : He7NativeAssistant
    {
        /// <summary>
        /// Shared across the whole write-back loop; copies runoff concentration parameters from a
        /// calculated area onto a layer row.
        /// </summary>
        private readonly He7SiteAreaAssigner m_siteAreaAssigner;

        public He7RunoffConcentrationAssistant(IFogStructure structure)
            : base(structure)
        {
            m_siteAreaAssigner = new He7SiteAreaAssigner();
        }

        protected override void RunUnsafe()
        {
            // An empty message means no flagged areas, so the OK/Cancel prompt is skipped
            // entirely.
            var warningMessage = GetMessage_AreasWithNoRunoff();

            if (!String.IsNullOrEmpty(warningMessage))
            {
                if (DialogResult.Cancel == m_appContext.ShowMessage(
                        warningMessage,
                        Resources.RUNOFF_CONCENTRATION_ASSISTANT,
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Warning))
                {
                    return;
                }
            }

            // Sections are added before export; the model is disposed when the outer using ends,
            // after the write-back has read it.
            var exportOptions = new ExportToHe7NativeOptions(m_structure.Project);
            exportOptions.AddNetworkElementsSection();
            exportOptions.AddBuildingAreaSection();
            exportOptions.AddGreenSection();
            exportOptions.AddWaterAreaSection();
            exportOptions.AddRoadAreaSection();
            exportOptions.AddVirtualAreaSection();
            exportOptions.AddStormwaterTreatmentSection();
            exportOptions.AddRaingauges();
            exportOptions.AddRunoffParameterSection();
            exportOptions.AddGroupSection();
            using (var nativeModel = ExportToHe7NativeObjectModel(exportOptions, new ExportToHe7SpecialOptions(false, false)))
            {
                nativeModel.Validate();
                InitializeEditorManager(nativeModel.NativeObjectModel);
                using (var frmRunoffConcAssistant
                    = new FrmAbflussKonzParameterAssistent(nativeModel.NativeObjectModel))
                {
                    if (AssistentIcon != null)
                    {
                        frmRunoffConcAssistant.Icon = AssistentIcon;
                    }

                    // Any result other than OK returns without touching the layers.
                    if (frmRunoffConcAssistant.ShowDialog(m_appContext.ApplicationWnd)
                        != DialogResult.OK)
                    {
                        return;
                    }
                }

                // Runs after the form is disposed but while the native model is still alive.
                PostCalculation(nativeModel.NativeObjectModel);
            }
        }

        /// <summary>
        /// Writes calculated runoff concentration values into each named row of every area layer
        /// whose name matches a FlaecheDO.
        /// </summary>
        private void PostCalculation(EvdaniaSystem evdaniaSystem)
        {
            var calculatedAreas = new Dictionary<string, FlaecheDO>();
            foreach (var flaecheDo in evdaniaSystem.GetBindingList<FlaecheDO>())
            {
                // Keyed by name; if two areas share a name the later one wins, so every row named
                // X gets the last X.
                calculatedAreas[flaecheDo.Name] = flaecheDo;
            }

            // One edit operation spans all five layers; an exception in any layer shows the error
            // and aborts the whole edit.
            var editingOperation = FogWorkspaceEditingOperation.Create(m_structure.Workspace);
            editingOperation.StartEditing();
            try
            {
                foreach (var areaType in GetListAreaTypes())
                {
                    var elementSet = m_structure[areaType];
                    using (var updateCursor = FOGCursor.MakeUpdateCursor(elementSet.ESRIFeatureClass))
                    {
                        var count = elementSet.FeatureCount;
                        using (var progressBar = new ArcMapProgressDialogProgressBar(m_structure.Application.hWnd))
                        {
                            progressBar.Initialize(
                                string.Format(Resources.WRITING_RESULTS_TO_LAYER, elementSet.DisplayName), count);
                            while (updateCursor.GetNext())
                            {
                                var name = (string)elementSet.GetRowValue(updateCursor.CurrentRow, "Name");
                                if (!String.IsNullOrEmpty(name))
                                {
                                    // Rows with no matching calculated area are neither changed
                                    // nor written back.
                                    if (calculatedAreas.ContainsKey(name))
                                    {
                                        var areaDo = calculatedAreas[name];
                                        m_siteAreaAssigner.AssignRunoffConcentrationParameters(
                                            elementSet, areaDo, updateCursor.CurrentRow);
                                        updateCursor.UpdateCurrent();
                                    }

                                    // Steps once per named row, matched or not; unnamed rows do
                                    // not advance the bar.
                                    progressBar.Step();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                m_appContext.ShowUnknownErrorMessage(exc);
                editingOperation.AbortEditing();
            }

            editingOperation.StopEditing(Resources.RUNOFF_CONCENTRATION_ASSISTANT);
        }

        /// <summary>
        /// Counts all rows and NoRunoff rows over the five area layers, and builds a warning only
        /// when at least one row is flagged.
        /// </summary>
        private string GetMessage_AreasWithNoRunoff()
        {
            var message = "";
            var areaTypes = GetListAreaTypes();
            var totalCount = 0;
            var noRunoffCount = 0;
            var progressDialog = new ArcMapProgressDialogProgressBar(m_structure.Application.hWnd);
            progressDialog.Initialize(
                string.Format(Resources.GATHERING_AREA_DATA, Resources.RUNOFF_CONCENTRATION_ASSISTANT),
                areaTypes.Count);
            foreach (var areaType in areaTypes)
            {
                var elementSet = m_structure[areaType];
                // An empty where clause selects every row, giving the total.
                var queryFilter = GdbUtils.CreateQueryFilter(string.Empty, null);
                using (var cursor = FOGCursor.MakeSearchCursor(elementSet.ESRIFeatureClass, queryFilter))
                {
                    totalCount += cursor.Rows.Count();
                }

                // The field is looked up so the clause uses the layer's own field name; rows equal
                // to -1 count as flagged.
                var noRunoffField = elementSet.Fields.FindESRIField("NoRunoff");
                var onlyNoRunoffQueryFilter = GdbUtils.CreateQueryFilter(
                    string.Empty, $"{noRunoffField.Name} = -1");
                using (var cursor = FOGCursor.MakeSearchCursor(elementSet.ESRIFeatureClass, onlyNoRunoffQueryFilter))
                {
                    noRunoffCount += cursor.Rows.Count();
                }

                progressDialog.Step();
            }

            progressDialog.Hide();
            // Example: Building has 10 rows with 2 flagged and the other layers 15 rows with none,
            // so the message reports 2 of 25.
            if (noRunoffCount > 0)
            {
                message = String.Format(Resources.RUNOFF_CONC_ASSISTENT_WARNING_NORUNOFFAREAS, noRunoffCount, totalCount) +
                          "\n\n" +
                          Resources.RUNOFF_CONC_ASSISTENT_QUESTION_START_ANYWAY;
            }

            return message;
        }

        /// <summary>
        /// Builds a new list on each call; its order sets the layer order in both the count and the
        /// write-back.
        /// </summary>
        private static List<string> GetListAreaTypes()
        {
            return new List<string>()
                       {
                           "Building", "Road", "Water", "Green", "VirtualArea"
                       };
        }
    }
}
