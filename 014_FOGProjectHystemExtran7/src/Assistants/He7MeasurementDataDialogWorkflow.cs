/*
 * Opens a modeless measurement-data editor on a native object model and writes the edited
 * measurement data back to the workspace after the form closes. RunUnsafe exports network elements
 * and measurement data, limited to the elements that measurement rows refer to, then attaches the
 * model to the editor manager and shows the form. RunUnsafe returns as soon as the form is shown,
 * so the model and form stay in fields until FormOnClosed imports on OK and disposes both. While
 * the form is open, GetSelectedNodeName and GetSelectedLinkName read the single selected manhole
 * or pipe and merge it into the open model.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Assistants.DialogWrapper;
using FOG.Project.HystemExtran7.ExportImport;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Importers;
using FOG.Project.HystemExtran7.Properties;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;

namespace FOG.Project.HystemExtran7.Assistants
{
    internal class He7MeasurementDataDialogWorkflow : He7NativeAssistant, INetzansichtSelectedNodeAndLink
    {
        /// <summary>
        /// Holds a name only while RunForMeasurementData is running; RunUnsafe uses it to preselect
        /// that measurement data in the form.
        /// </summary>
        private string m_measurementDataName;
        /// <summary>
        /// The form and the model are fields rather than locals because the form is modeless and
        /// outlives RunUnsafe; both are released in FormOnClosed.
        /// </summary>
        private FrmMessdatenForFog m_form;
        private IHe7NativeObjectModel m_nativeModel;

        public He7MeasurementDataDialogWorkflow(IFogStructure structure)
            : base(structure)
        {
        }

        protected override void RunUnsafe()
        {
            // load the data into an Extran object model
            var exportOptions = new ExportToHe7NativeOptions(m_structure.Project);
            exportOptions.AddNetworkElementsSection();
            exportOptions.AddMeasurmentDataSection();
            // GetExportOptions restricts exported nodes and edges to those named by measurement
            // rows, so the model does not carry the whole network.
            m_nativeModel = ExportToHe7NativeObjectModel(exportOptions, GetExportOptions());

            // initialize the objects for the table windows
            InitializeEditorManager(m_nativeModel.NativeObjectModel);

            // create the window
            m_form = new FrmMessdatenForFog
            {
                ExtranSystem = m_nativeModel.NativeObjectModel,
                Icon = AssistentIcon
            };

            // preset the measurement data if wanted
            if (!string.IsNullOrEmpty(m_measurementDataName))
            {
                var dataObject = m_nativeModel.NativeObjectModel.GetByName<MessdatenDO>(m_measurementDataName);
                m_form.InitDialogWithObject(dataObject, m_nativeModel.NativeObjectModel, null);
            }

            // when the form is closed everything has to be released in order to free resources
            m_form.Closed += FormOnClosed;

            // show the window
            m_form.Show(m_appContext.ApplicationWnd);
        }

        /// <summary>
        /// Runs from the form's Closed event after Run has already returned, so Run's exception
        /// handling no longer applies; errors are reported here instead.
        /// </summary>
        private void FormOnClosed(object sender, EventArgs eventArgs)
        {
            try
            {
                // Any result other than OK, such as cancel or closing the window, discards the
                // edits and goes straight to cleanup.
                if (((Form)sender).DialogResult != DialogResult.OK)
                {
                    return;
                }

                ImportResults();
            }
            catch (Exception ex)
            {
                m_appContext.ShowUnknownErrorMessage(ex);
            }
            finally
            {
                // clean up the replication and free the resources
                m_nativeModel.Dispose();
                // The field is cleared after disposal; it is set again only by the next RunUnsafe.
                m_nativeModel = null;
                // Unsubscribing before Dispose keeps the disposed form from holding a reference to
                // this workflow.
                m_form.Closed -= FormOnClosed;
                m_form.Dispose();
            }
        }

        private void ImportResults()
        {
            // NewOrReplace with only the measurement data section means only measurement data is
            // written back from the model; the network elements were exported only so they can be
            // referenced.
            var importOptions = new ImportFromHe7NativeOptions
            {
                ImportMode = He7NativeImportExportMode.NewOrReplace
            };
            importOptions.AddMeasurementDataSection();
            ImportFromHe7NativeObjectModel(m_nativeModel, importOptions, Resources.SPECIAL_CROSS_SECTION_EDITOR);
        }

        /// <summary>
        /// Run returns once the form is shown, so resetting the name right afterwards does not
        /// affect the open dialog, which was already initialized with it.
        /// </summary>
        public void RunForMeasurementData(string measurementDataName)
        {
            m_measurementDataName = measurementDataName;
            Run();
            m_measurementDataName = null;
        }

        public string GetSelectedNodeName()
        {
            var nodeName = GetSelectedName("Manhole");
            // Merges the selected manhole into the open model so the form can refer to it even
            // when the export filter left it out.
            LoadNewElementToObjectModel(nodeName, true);
            return nodeName;
        }

        public string GetSelectedLinkName()
        {
            var linkName = GetSelectedName("Pipe");
            // For a pipe, LoadNewElementToObjectModel also runs node completion on it before
            // merging.
            LoadNewElementToObjectModel(linkName, false);
            return linkName;
        }

        /// <summary>
        /// Returns the ID of the only row the cursor yields: zero rows gives null, one row gives
        /// its ID, and a second row makes the method return null at once.
        /// </summary>
        private string GetSelectedName(string elementName)
        {
            var element = m_structure[elementName];
            string name = null;
            using (var cursor = FOGCursor.MakeSearchCursor(element.ESRIFeatureLayer))
                foreach (var row in cursor.Rows)
                {
                    if (name != null)
                    {
                        return null;
                    }
                    name = element.GetRowValue<string>(row, element.Fields.IDFieldName);
                }

            return name;
        }

        /// <summary>
        /// Builds node and edge filters from the measurement data rows. Rows with an empty element
        /// are skipped. Types SBG, SWG, Druck and Lage put the element in the edge filter, SLG puts
        /// it in the node filter, and any other type is ignored. For example, a row of type SLG for
        /// element "A" adds "A" to the node filter only.
        /// </summary>
        private ExportToHe7SpecialOptions GetExportOptions()
        {
            var specialExportOptions = new ExportToHe7SpecialOptions(false, false);
            var nodeFilter = new HashSet<string>();
            var edgeFilter = new HashSet<string>();

            var measurementData = m_structure["MeasurementData"];
            using (var cursor = FOGCursor.MakeSearchCursor(measurementData))
                foreach (var row in cursor.Rows)
                {
                    var element =
                        measurementData.GetRowValue<string>(row, MeasurementDataDO.Specification.Element.Name);
                    if (string.IsNullOrEmpty(element))
                    {
                        continue;
                    }

                    // A null type becomes 0 before the cast, so such a row goes to whichever case
                    // matches 0, if any.
                    var tsType = (EZeitreihe)measurementData.GetNullableRowValue<short>(
                        row,
                        MeasurementDataDO.Specification.Type.Name).GetValueOrDefault();
                    switch (tsType)
                    {
                        case EZeitreihe.SBG:
                        case EZeitreihe.SWG:
                        case EZeitreihe.Druck:
                        case EZeitreihe.Lage:
                            edgeFilter.Add(element);
                            break;
                        case EZeitreihe.SLG:
                            nodeFilter.Add(element);
                            break;
                        default:
                            break;
                    }
                }

            // Runs after the loop so SelectionNodeCompleter sees every collected edge together
            // with the node set.
            CompleteNodes(edgeFilter, nodeFilter);
            specialExportOptions.NodeFilterList = nodeFilter;
            specialExportOptions.EdgeFilterList = edgeFilter;
            return specialExportOptions;
        }

        /// <summary>
        /// Exports just the named element into a temporary model and copies each KnotenDO and
        /// KanteDO that the open model lacks by name. Entries that already exist are left
        /// unchanged, so selecting the same element twice adds nothing.
        /// </summary>
        private void LoadNewElementToObjectModel(string name, bool isNode)
        {
            var exportOptions = new ExportToHe7NativeOptions(m_structure.Project);
            exportOptions.AddNetworkElementsSection();
            var specialOptions = new ExportToHe7SpecialOptions(false, false);
            var nodeList = new HashSet<string>();
            var edgeList = new HashSet<string>();
            specialOptions.NodeFilterList = nodeList;
            specialOptions.EdgeFilterList = edgeList;
            if (isNode)
            {
                nodeList.Add(name);
            }
            else
            {
                edgeList.Add(name);
                CompleteNodes(edgeList, nodeList);
            }

            using (var nativeModel = ExportToHe7NativeObjectModel(exportOptions, specialOptions))
            {
                foreach (var manhole in nativeModel.GetList<KnotenDO>())
                {
                    if (m_nativeModel.NativeObjectModel.GetByName<KnotenDO>(manhole.Name) == null)
                    {
                        // The clone is created for the open model, and the temporary model is
                        // disposed when the using block ends.
                        m_nativeModel.NativeObjectModel.Add(manhole.Clone(m_nativeModel.NativeObjectModel));
                    }
                }

                foreach (var pipe in nativeModel.GetList<KanteDO>())
                {
                    if (m_nativeModel.NativeObjectModel.GetByName<KanteDO>(pipe.Name) == null)
                    {
                        m_nativeModel.NativeObjectModel.Add(pipe.Clone(m_nativeModel.NativeObjectModel));
                    }
                }
            }

            m_nativeModel.SetReferences = true;
            // Nodes are copied before edges, and references are checked in one pass only after
            // both loops.
            m_nativeModel.NativeObjectModel.CheckAllReferences();
        }

        private void CompleteNodes(HashSet<string> edges, HashSet<string> nodes)
        {
            new SelectionNodeCompleter(m_structure).CompleteNodes(edges, nodes);
        }
    }
}
